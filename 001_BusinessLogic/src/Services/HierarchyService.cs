/*
 * Validates, places and stores new hierarchy values, and looks them up by numeric id or by local
 * unique id. AddHierarchyValueAsync runs in a fixed order: it validates the value, resolves its
 * level from the parent, assigns ids and stores it, then creates an audit record. Validation needs
 * a non-blank name of at most 200 characters, and the name must be unique among values with the
 * same project and parent, trimmed and ignoring case. Failures return false rather than throw. A
 * null value, a missing parent or a duplicate name also posts an error to the notification queue.
 * Listings of first-level values and of a given parent's children both go through
 * GetHierarchyValuesInternal, with a null or a real parent id.
 */
namespace BusinessLogic.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using BusinessLogic.Interfaces;
    using CrossCutting.Enums;
    using CrossCutting.Interfaces;
    using DataAccess.Database.Repositories;
    using DataAccess.Interfaces;
    using Models;
    using MvvmCross.Logging;

    /// <summary>
    /// HierarchyService
    /// </summary>
    public class HierarchyService : IHierarchyService
    {
        /// <summary>
        /// Upper bound on name length, checked by ValidateHierarchyValueName and exposed through
        /// HierarchyValueMaxLength.
        /// </summary>
        private const int MaxHierarchyValueLength = 200;

        private readonly IHierarchyValueRepository hierarchyValueRepository;
        private readonly IRepository<HierarchyEntity> hierarchyRepository;
        private readonly IMvxLog logger;
        private readonly IIdProvider idProvider;
        private readonly INotificationQueue notificationQueue;
        private readonly IAuditService auditService;

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchyService"/> class.
        /// </summary>
        /// <param name="hierarchyValueRepository">hierarchyValueRepository</param>
        /// <param name="idProvider">idProvider</param>
        /// <param name="auditService">auditService</param>
        /// <param name="notificationQueue">notificationQueue</param>
        /// <param name="hierarchyRepository">hierarchyRepository</param>
        /// <param name="logger">logger</param>
        public HierarchyService(IHierarchyValueRepository hierarchyValueRepository, IIdProvider idProvider, IAuditService auditService, INotificationQueue notificationQueue, IRepository<HierarchyEntity> hierarchyRepository, IMvxLog logger)
        {
            this.hierarchyValueRepository = hierarchyValueRepository;
            this.idProvider = idProvider;
            this.notificationQueue = notificationQueue;
            this.hierarchyRepository = hierarchyRepository;
            this.logger = logger;
            this.auditService = auditService;
        }

        /// <inheritdoc/>
        public int HierarchyValueMaxLength => MaxHierarchyValueLength;

        /// <inheritdoc/>
        public Task<HierarchyValueEntity> GetHierarchyValueById(long hierarchyId)
        {
            return this.hierarchyValueRepository.GetByIdAsync(hierarchyId);
        }

        /// <inheritdoc />
        public async Task<bool> AddHierarchyValueAsync(HierarchyValueEntity hierarchyValue)
        {
            // Validation comes first, so a rejected or duplicate name returns before any parent
            // lookup is made.
            if (!await this.ValidateHierarchyValue(hierarchyValue).ConfigureAwait(false))
            {
                return false;
            }

            // Level resolution can rewrite ParentId to the parent's numeric id, so it must finish
            // before the entity is stored.
            if (!await this.TrySetHierarchyValueLevel(hierarchyValue).ConfigureAwait(false))
            {
                return false;
            }

            // Ids, apply order and creation time are set only after both checks have passed.
            hierarchyValue.Id = this.idProvider.GetId();
            hierarchyValue.LocalUniqueId = this.idProvider.GetLocalUniqueId().ToString();
            hierarchyValue.ApplyOrder = this.idProvider.GetApplyOrder();
            hierarchyValue.CreatedDate = DateTime.Now;
            // Navigation references are cleared before storing, so only the id fields such as
            // ParentId and ProjectId describe the relations.
            hierarchyValue.Hierarchy = null;
            hierarchyValue.Parent = null;
            hierarchyValue.Project = null;
            // New rows are marked Updated so they are picked up as unsynced.
            hierarchyValue.SyncStatus = SyncStatus.Updated;

            // The entity is stored before the audit record is created, and the audit call reads
            // the Id assigned above.
            await this.hierarchyValueRepository.AddAsync(hierarchyValue).ConfigureAwait(false);

            // create user audit entity...
            await this.auditService.CreateAuditHierarchyEntity(hierarchyValue.Id.Value).ConfigureAwait(false);

            return true;
        }

        /// <inheritdoc />
        public Task<List<HierarchyValueInfo>> GetFirstLevelHierarchyValues(long projectId)
        {
            // A null parent id selects the top-level values, the same ones
            // TrySetHierarchyValueLevel places at level 1.
            return this.GetHierarchyValuesInternal(projectId, null);
        }

        /// <inheritdoc />
        public Task<List<HierarchyValueInfo>> GetHierarchyValues(long projectId, long parentId)
        {
            return this.GetHierarchyValuesInternal(projectId, parentId);
        }

        /// <inheritdoc />
        public bool ValidateHierarchyValueName(string hierarchyValueName)
        {
            // Null, empty and whitespace-only names fail before Length is read. A 200-character
            // name passes and a 201-character name fails.
            return !string.IsNullOrWhiteSpace(hierarchyValueName) && hierarchyValueName.Length <= MaxHierarchyValueLength;
        }

        /// <inheritdoc />
        public Task<HierarchyValueEntity> GetHierarchyValueByLocalId(string hierarchyValueLocalUniqueId)
        {
            return this.hierarchyValueRepository.GetAsync(h => h.LocalUniqueId == hierarchyValueLocalUniqueId);
        }

        /// <inheritdoc />
        public Task<HierarchyValueEntity> GetUpdatedHierarchyValue(long? id, string localId)
        {
            // A null id makes the lifted comparison false. So id 15 loads by numeric id, while a
            // null or negative id falls back to the local id.
            if (id >= 0 && id != null)
            {
                return this.GetHierarchyValueById(id.Value);
            }
            else
            {
                return this.GetHierarchyValueByLocalId(localId);
            }
        }

        /// <inheritdoc />
        public Task<List<HierarchyEntity>> GetHierarchiesByProjectId(long projectId)
        {
            return this.hierarchyRepository.GetAllAsync(x => x.ProjectId == projectId);
        }

        /// <inheritdoc />
        public Task<bool> IsHierarchyExist(long hierarchyId, string hierarchyLocalId)
        {
            System.Linq.Expressions.Expression<Func<HierarchyValueEntity, bool>> filter;

            // The local id is used only with a negative id and a non-blank local id. Any other
            // pair, such as id -1 with a blank local id, searches by numeric id.
            if (hierarchyId < 0 && !string.IsNullOrWhiteSpace(hierarchyLocalId))
            {
                filter = p => p.LocalUniqueId == hierarchyLocalId;
            }
            else
            {
                filter = p => p.Id == hierarchyId;
            }

            return this.hierarchyValueRepository.AnyAsync(filter);
        }

        /// <summary>
        /// Check if hierarchy value is unique (unique per level and per parent value).
        /// </summary>
        /// <returns>True - if the value is unique (it means there is no other value with the same name), otherwise - false</returns>
        private async Task<bool> CheckIfUnique(HierarchyValueEntity hierarchyValue)
        {
            var allValues = await this.GetHierarchyValuesInternal(hierarchyValue.ProjectId, hierarchyValue.ParentId).ConfigureAwait(false);

            // Siblings are the values with the same project and parent. Names are compared trimmed
            // and case-insensitive, so " Floor 1" and "floor 1" count as duplicates.
            return !allValues.Any(hv => string.Equals(hv.Name.Trim(), hierarchyValue.Name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private Task<List<HierarchyValueInfo>> GetHierarchyValuesInternal(long projectId, long? parentId)
        {
            return this.hierarchyValueRepository.GetHierarchiesWithItemsCount(projectId, parentId);
        }

        private async Task<bool> TrySetHierarchyValueLevel(HierarchyValueEntity hierarchyValueEntity)
        {
            // top level have null as a parent
            if (!hierarchyValueEntity.ParentId.HasValue)
            {
                // Values without a parent are root values at level 1.
                hierarchyValueEntity.Level = 1;
            }
            else
            {
                // The parent is looked up by numeric id first, and by its local unique id only if
                // that finds nothing.
                var parent = await this.GetParentHierarchyValue(hierarchyValueEntity.ParentId.Value, hierarchyValueEntity.ParentLocalUniqueId)
                    .ConfigureAwait(false);

                if (parent == null)
                {
                    this.logger.Error($"Failed to find parent Hierarchy Value to indentify hierarchy level, Id={hierarchyValueEntity.ParentId.Value}, LocalId={hierarchyValueEntity.ParentLocalUniqueId}");
                    this.notificationQueue.SetError(ErrorState.UnknownException);
                    return false;
                }

                // ParentId is replaced with the found parent's numeric id, which matters when the
                // parent was matched through its local id. For example, a parent at level 2 gives
                // its child level 3.
                hierarchyValueEntity.ParentId = parent.Id.Value;
                hierarchyValueEntity.Level = parent.Level + 1;
            }

            return true;
        }

        private async Task<HierarchyValueEntity> GetParentHierarchyValue(long id, string localId)
        {
            // The local id lookup runs only when the numeric id lookup returns null.
            var hierarchyValue = await this.GetHierarchyValueById(id).ConfigureAwait(false);
            if (hierarchyValue == null)
            {
                hierarchyValue = await this.GetHierarchyValueByLocalId(localId)
                    .ConfigureAwait(false);
            }

            return hierarchyValue;
        }

        private async Task<bool> ValidateHierarchyValue(HierarchyValueEntity hierarchyValueEntity)
        {
            if (hierarchyValueEntity == null)
            {
                this.logger.Error($"Hierarhy value is null");
                this.notificationQueue.SetError(ErrorState.UnknownException);
                return false;
            }

            // A bad name returns false without posting an error, unlike the null and duplicate
            // cases.
            if (!this.ValidateHierarchyValueName(hierarchyValueEntity.Name))
            {
                return false;
            }

            if (!await this.CheckIfUnique(hierarchyValueEntity).ConfigureAwait(false))
            {
                // exists the value with same name
                this.notificationQueue.SetError(ErrorState.HierarchyValueIsNotUnique);
                return false;
            }

            return true;
        }
    }
}
