/*
 * Deletes locally stored project data, either a whole project or the unassigned sub-projects of
 * one. Rows are removed through one repository per table, and the matching files through the file
 * service. Every filtered helper takes a project id and an optional category id: a category id
 * above 0 narrows the delete to that category, while 0 or less covers every category in the
 * project. DeleteSubProjectDataAsync is the shared core used by both project paths, and
 * DeleteFilesAndDatabase wipes all files and refreshes the tables regardless of project. Steps run
 * one after another with awaits, and nothing undoes earlier steps if a later one throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CrossCutting;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using Models;
using Models.Audit;
using Models.Transactions;
using SyncMachine.Interfaces;

namespace SyncMachine.Services
{
    public class DeleteService : IDeleteService
    {
        /// <summary>
        /// Removes on-disk content paired with the rows deleted here: images, floor plan files, a
        /// project's folder and, in DeleteFilesAndDatabase, everything.
        /// </summary>
        private readonly IFileService fileService;
        private readonly IPenetrationImageRepository imageRepository;
        private readonly IPenetrationAttributeRepository penetrationAttributeRepository;
        private readonly IPenetrationProductRepository penetrationProductRepository;
        private readonly IRepository<PenetrationEntity> penetrationsRepository;
        private readonly IRepository<AttributeValueEntity> attributeValueRepository;
        private readonly IRepository<PenetrationStandardAttributesEntity> penetrationStandardAttributesRepository;
        private readonly IRepository<ProductApprovalEntity> productApprovalRepository;
        private readonly IRepository<ProductsEntity> productsRepository;
        private readonly IRepository<HierarchyValueEntity> hierarchyValuesRepository;
        private readonly IRepository<HierarchyEntity> hierarchyRepository;
        private readonly IRepository<FloorPlanEntity> floorPlansRepository;
        private readonly IRepository<SubProjectEntity> subProjectRepository;
        private readonly IRepository<ProjectDetailsEntity> projectDetailsRepository;
        private readonly IRepository<ProjectEntity> projectRepository;
        private readonly IConditionalAttributeRepository conditionalAttributesRepository;
        private readonly IRepository<ConditionalAttributeValueEntity> conditionalAttributesValuesRepository;
        private readonly IRepository<TransactionEntity> transactionRepository;
        private readonly IRepository<AuditHierarchyEntity> auditHierarchyEntityRepository;
        private readonly IRepository<AuditPenetrationEntity> auditPenetrationEntityRepository;
        private readonly IRepository<FloorPlanAssignmentEntity> floorPlanAssignmentEntityRepository;
        /// <summary>
        /// Only used by DeleteFilesAndDatabase to refresh the tables after all files are removed.
        /// </summary>
        private readonly IContextProvider contextProvider;
        private readonly IRepository<FloorPlanMetaDataEntity> floorPlanMetaDataEntityRepository;

        public DeleteService(IFileService fileService, IPenetrationImageRepository imageRepository,
            IPenetrationAttributeRepository penetrationAttributeRepository,
            IPenetrationProductRepository penetrationProductRepository, IRepository<PenetrationEntity> penetrationsRepository,
            IRepository<AttributeValueEntity> attributeValueRepository, IRepository<PenetrationStandardAttributesEntity> penetrationStandardAttributesRepository,
            IConditionalAttributeRepository conditionalAttributesRepository, IRepository<ConditionalAttributeValueEntity> conditionalAttributesValuesRepository,
            IRepository<ProductApprovalEntity> productApprovalRepository, IRepository<ProductsEntity> productsRepository,
            IRepository<HierarchyValueEntity> hierarchyValuesRepository, IRepository<HierarchyEntity> hierarchyRepository,
            IRepository<FloorPlanEntity> floorPlansRepository, IRepository<SubProjectEntity> subProjectRepository, 
            IRepository<ProjectDetailsEntity> projectDetailsRepository, IRepository<ProjectEntity> projectRepository, 
            IRepository<AuditHierarchyEntity> auditHierarchyEntityRepository, IRepository<AuditPenetrationEntity> auditPenetrationEntityRepository, 
            IRepository<TransactionEntity>  transactionRepository, IRepository <FloorPlanAssignmentEntity> floorPlanAssignmentEntityRepository, IContextProvider contextProvider,
            IRepository<FloorPlanMetaDataEntity> floorPlanMetaDataEntityRepository)
        {

           
            this.fileService = fileService;
            this.imageRepository = imageRepository;
            this.penetrationAttributeRepository = penetrationAttributeRepository;
            this.penetrationProductRepository = penetrationProductRepository;
            this.penetrationsRepository = penetrationsRepository;
            this.attributeValueRepository = attributeValueRepository;
            this.penetrationStandardAttributesRepository = penetrationStandardAttributesRepository;
            this.conditionalAttributesRepository = conditionalAttributesRepository;
            this.conditionalAttributesValuesRepository = conditionalAttributesValuesRepository;
            this.productApprovalRepository = productApprovalRepository;
            this.productsRepository = productsRepository;
            this.hierarchyValuesRepository = hierarchyValuesRepository;
            this.hierarchyRepository = hierarchyRepository;
            this.floorPlansRepository = floorPlansRepository;
            this.subProjectRepository = subProjectRepository;
            this.projectDetailsRepository = projectDetailsRepository;
            this.projectRepository = projectRepository;
            this.auditHierarchyEntityRepository = auditHierarchyEntityRepository;
            this.auditPenetrationEntityRepository = auditPenetrationEntityRepository;
            this.transactionRepository = transactionRepository;
            this.floorPlanAssignmentEntityRepository = floorPlanAssignmentEntityRepository;
            this.contextProvider = contextProvider;
            this.floorPlanMetaDataEntityRepository = floorPlanMetaDataEntityRepository;
        }

        /// <summary>
        /// Removes a whole project. The shared core runs with category 0, so penetration,
        /// attribute, product, audit and sub-project rows of every category go first. Then come
        /// hierarchy values, hierarchies, floor plans, details, the project row itself, hierarchy
        /// audits and transactions, and finally the project's folder. If any step throws, the steps
        /// before it stay applied and the rest are skipped.
        /// </summary>
        public async Task DeleteProjectDataByIdAsync(long projectId)
        {
            await DeleteSubProjectDataAsync(projectId).ConfigureAwait(false);
            
            await DeleteHierarchyValuesByProjectIdAsync(projectId).ConfigureAwait(false);

            await DeleteHierarchiesByProjectIdAsync(projectId).ConfigureAwait(false);

            await DeleteFloorPlansByProjectIdAsync(projectId).ConfigureAwait(false);

            await DeleteProjectDetailsByProjectIdAsync(projectId).ConfigureAwait(false);

            await DeleteProjectByIdAsync(projectId).ConfigureAwait(false);

            await DeleteHierarchyAuditsByProjectIdAsync(projectId).ConfigureAwait(false);

            await DeleteTransactionsAsync(projectId).ConfigureAwait(false);

            // The folder name is the decimal project id, e.g. project 42 clears the folder "42".
            // It runs last, after all rows are gone.
            fileService.DeleteAllFilesInFolder(projectId.ToString());
        }

        /// <summary>
        /// Removes only sub-projects flagged IsUnassigned in the given project, one category at a
        /// time through the shared core; no matching rows means nothing happens. A sub-project
        /// whose CategoryId is 0 or negative is passed through as is, so every helper uses the
        /// project-only filter and all categories of that project are cleared. Two unassigned
        /// sub-projects with the same category make the second pass find nothing left to remove.
        /// </summary>
        public async Task DeleteSubProjectsAsync(long projectId)
        {
            var subProjects = await subProjectRepository.GetAllAsync(x => x.ProjectId == projectId 
            && x.IsUnassigned).ConfigureAwait(false);

            foreach (var subProject in subProjects)
            {
                await DeleteSubProjectDataAsync(subProject.ProjectId, subProject.CategoryId).ConfigureAwait(false);
            }

        }

        /// <summary>
        /// Not scoped to any project: all files go first, then the context provider refreshes the
        /// tables. Unlike the other paths, it is synchronous and uses no repository.
        /// </summary>
        public void DeleteFilesAndDatabase()
        {
            fileService.DeleteAllFiles();
            contextProvider.RefreshTables();

        }

        /// <summary>
        /// Shared core for one project or one category of it, ending with the sub-project rows
        /// themselves. Images, with their files, are handled first. Conditional attribute values
        /// are removed before the conditional attributes, and product approvals before products.
        /// </summary>
        private async Task DeleteSubProjectDataAsync(long projectId, long categoryId = 0)
        {
            await DeleteImagesByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeletePenetrationAttributesByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeletePenetrationProductsByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeletePenetrationsByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeleteAttributeValuesByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeleteConditionalAttributesValuesByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeleteConditionalAttributesByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeletePenetrationStandartAttributesByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeleteProductApprovalsByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeleteProductsByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeletePenetrationAuditsByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);

            await DeleteSubProjectsByProjectIdAsync(projectId, categoryId).ConfigureAwait(false);
        }

        /// <summary>
        /// Matches the project row by its own Id rather than a ProjectId column, and runs after its
        /// details, floor plans and hierarchies are gone.
        /// </summary>
        private Task DeleteProjectByIdAsync(long projectId)
        {
            return projectRepository.RemoveRangeAsync(p => p.Id == projectId);
        }

        /// <summary>
        /// Project-wide only: hierarchy audits have no category filter and are reached only from
        /// the whole-project path, not from DeleteSubProjectsAsync.
        /// </summary>
        private Task DeleteHierarchyAuditsByProjectIdAsync(long projectId)
        {
            return auditHierarchyEntityRepository.RemoveRangeAsync(a => a.ProjectId == projectId);
        }

        /// <summary>
        /// Both lambdas share one expression-typed variable so either can be handed to
        /// RemoveRangeAsync. For example, projectId 7 with categoryId 3 removes only audits of
        /// project 7 in category 3, while categoryId 0 removes all audits of project 7. The same
        /// two-way choice repeats in the other filtered helpers below.
        /// </summary>
        private Task DeletePenetrationAuditsByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<AuditPenetrationEntity, bool>> whereExpression;

            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }

            return auditPenetrationEntityRepository.RemoveRangeAsync(whereExpression);
        }

        private Task DeleteProjectDetailsByProjectIdAsync(long projectId)
        {
            return projectDetailsRepository.RemoveRangeAsync(x => x.ProjectId == projectId);
        }

        /// <summary>
        /// Runs last in the shared core, so a sub-project row outlives all the category data that
        /// belonged to it.
        /// </summary>
        private Task DeleteSubProjectsByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<SubProjectEntity, bool>> whereExpression;

            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }

            return subProjectRepository.RemoveRangeAsync(whereExpression);
        }

        /// <summary>
        /// Assignments are removed first; then the loaded floor plans drive the rest: their files,
        /// their metadata and finally their rows.
        /// </summary>
        private async Task DeleteFloorPlansByProjectIdAsync(long projectId)
        {
            await floorPlanAssignmentEntityRepository.RemoveRangeAsync(x => x.ProjectId == projectId).ConfigureAwait(false);

            var localFloorPlans = await floorPlansRepository
                .GetAllAsync(i => i.ProjectId == projectId).ConfigureAwait(false);
                
            await fileService.DeleteFloorPlans(localFloorPlans).ConfigureAwait(false);

            // Metadata rows are matched only by FloorPlanId, so the ids must come from floor plans
            // loaded before those rows are removed. The Select is deferred and is enumerated only
            // when the metadata predicate is evaluated, still before the floor plan rows go. With
            // no floor plans the id set is empty and no metadata matches.
            var floorPlansForRemove = localFloorPlans.Select(x => x.Id);
            await floorPlanMetaDataEntityRepository.RemoveRangeAsync(x => floorPlansForRemove.Contains(x.FloorPlanId)).ConfigureAwait(false);

            // Removes exactly the entities loaded above rather than running a fresh query, so rows
            // added after the load are not touched.
            await floorPlansRepository.RemoveRangeAsync(localFloorPlans).ConfigureAwait(false);
                
        }

        private Task DeleteHierarchiesByProjectIdAsync(long projectId)
        {
            return hierarchyRepository.RemoveRangeAsync(x => x.ProjectId == projectId);
        }

        /// <summary>
        /// Hierarchy values go before hierarchies in the whole-project path; both filter on
        /// ProjectId only.
        /// </summary>
        private Task DeleteHierarchyValuesByProjectIdAsync(long projectId)
        {
            return hierarchyValuesRepository.RemoveRangeAsync(x => x.ProjectId == projectId);
        }

        private Task DeleteProductsByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<ProductsEntity, bool>> whereExpression;

            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId ;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }

            return productsRepository.RemoveRangeAsync(whereExpression);
        }

        private Task DeleteProductApprovalsByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<ProductApprovalEntity, bool>> whereExpression;
            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId ;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }
            return productApprovalRepository.RemoveRangeAsync(whereExpression);
        }

        /// <summary>
        /// Passes categoryId through unchanged to the conditional attribute repository, so how 0 is
        /// treated is decided there rather than by a filter built here.
        /// </summary>
        private Task DeleteConditionalAttributesByProjectIdAsync(long projectId, long categoryId = 0)
        {
            return conditionalAttributesRepository.RemoveConditionalAttributes(projectId, categoryId);
        }

        /// <summary>
        /// The values are removed through the same conditional attribute repository, and before the
        /// attributes in the shared core.
        /// </summary>
        private Task DeleteConditionalAttributesValuesByProjectIdAsync(long projectId, long categoryId = 0)
        {
            return conditionalAttributesRepository.RemoveConditionalAttributesValues(projectId, categoryId);
        }

        private Task DeletePenetrationStandartAttributesByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<PenetrationStandardAttributesEntity, bool>> whereExpression;
            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId ;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }
            return penetrationStandardAttributesRepository.RemoveRangeAsync(whereExpression);
        }

        private Task DeleteAttributeValuesByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<AttributeValueEntity, bool>> whereExpression;
            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }
            return attributeValueRepository.RemoveRangeAsync(whereExpression);
        }

        private Task DeletePenetrationsByProjectIdAsync(long projectId, long categoryId = 0)
        {
            Expression<Func<PenetrationEntity, bool>> whereExpression;
            if (categoryId > 0)
            {
                whereExpression = x => x.ProjectId == projectId && x.CategoryId == categoryId;
            }
            else
            {
                whereExpression = x => x.ProjectId == projectId;
            }

            return penetrationsRepository.RemoveRangeAsync(whereExpression);
        }

        /// <summary>
        /// Picks a repository overload instead of building a filter: a positive category uses the
        /// project-and-category overload, anything else the project-only one.
        /// </summary>
        private Task DeletePenetrationProductsByProjectIdAsync(long projectId, long categoryId = 0)
        {
            if (categoryId > 0)
            {
                return penetrationProductRepository.Remove(projectId, categoryId);
            }
            else
            {
                return penetrationProductRepository.Remove(projectId);
            }
        }

        /// <summary>
        /// Same overload choice as for penetration products.
        /// </summary>
        private Task DeletePenetrationAttributesByProjectIdAsync(long projectId, long categoryId = 0)
        {
            if (categoryId > 0)
            {
                return penetrationAttributeRepository.Remove(projectId, categoryId);
            }
            else
            {
                return penetrationAttributeRepository.Remove(projectId);
            }
        }

        /// <summary>
        /// Loads the image rows for the scope, deletes their files from that list, then removes the
        /// same rows. The loaded rows are the only source of the file list here, so they have to be
        /// read before they are removed. An empty list is passed to both calls unchanged.
        /// </summary>
        private async Task DeleteImagesByProjectIdAsync(long projectId, long categoryId = 0)
        {
            List<PenetrationImageEntity> images = new List<PenetrationImageEntity>();
            if (categoryId > 0)
            {
                images = await imageRepository.GetAllAsync(projectId, categoryId).ConfigureAwait(false);
            }
            else
            {
                images = await imageRepository.GetAllAsync(projectId).ConfigureAwait(false);
            }

            await fileService.DeleteImagesAsync(images).ConfigureAwait(false);

            await imageRepository.RemoveRangeAsync(images).ConfigureAwait(false);
        }

        /// <summary>
        /// Transactions are project-wide, are removed after the project row, and are reached from
        /// the whole-project path only.
        /// </summary>
        private Task DeleteTransactionsAsync(long projectId)
        {
            return transactionRepository.RemoveRangeAsync(x => x.ProjectId == projectId);
        }
    }
}
