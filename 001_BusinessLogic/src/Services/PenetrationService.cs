/*
 * Keeps penetration records for a project and category: it numbers them, creates or loads them for
 * editing, saves them along with their attributes, additional products and images, makes bulk
 * copies, and reconciles an in-memory penetration with its stored copy. Penetrations that share a
 * QR code within one project and category form a mixed set. UpdatePenetrationForMixed and
 * DeletePenetrationFromMixed join or leave that set in memory. SaveAsync then pushes the shared
 * label, number, coordinates and floor plan onto every sibling. Records or hierarchy links with
 * negative ids are matched to stored data through their LocalUniqueId. SaveAsync clears navigation
 * properties and both child collections on the entity it is given, so callers must not rely on
 * them after it returns.
 */
using BusinessLogic.Helpers;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using Models;
using Models.Audit;
using Models.Service;
using MvvmCross.Exceptions;
using MvvmCross.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessLogic.Services
{
    /// <summary>
    /// Holds no state of its own beyond the injected dependencies, so every method reads from and
    /// writes to the repositories and services directly.
    /// </summary>
    public class PenetrationService : IPenetrationService
    {
        private readonly IPenetrationRepository penetrationRepository;
        private readonly IPenetrationImageRepository penetrationImageRepository;
        private readonly IIdProvider idProvider;
        private readonly ILocalStorageProvider localStorageProvider;
        private readonly IHierarchyService hierarchyService;
        private readonly IAuditService auditService;
        private readonly IPenetrationAttributeService penetrationAttributeService;
        private readonly IPenetrationLabelGenerator penetrationLabelGenerator;
        private readonly IProductsService productsService;
        private readonly IMvxLog log;
        /// <summary>
        /// Used only to report a failed bulk copy to the user.
        /// </summary>
        private readonly INotificationQueue notificationQueue;

        /// <summary>
        /// Stores each dependency as given; none is checked for null here.
        /// </summary>
        public PenetrationService(IPenetrationRepository penetrationRepository, IIdProvider idProvider,
            IPenetrationImageRepository penetrationImageRepository, ILocalStorageProvider localStorageProvider,
            IHierarchyService hierarchyService, IAuditService auditService,
            IPenetrationAttributeService penetrationAttributeService, IPenetrationLabelGenerator penetrationLabelGeneratorHelper,
            IProductsService productsService, IMvxLog log, INotificationQueue notificationQueue)
        {
            this.penetrationRepository = penetrationRepository;
            this.idProvider = idProvider;

            this.penetrationImageRepository = penetrationImageRepository;
            this.localStorageProvider = localStorageProvider;
            this.hierarchyService = hierarchyService;
            this.auditService = auditService;
            this.penetrationAttributeService = penetrationAttributeService;
            this.penetrationLabelGenerator = penetrationLabelGeneratorHelper;
            this.productsService = productsService;
            this.log = log;
            this.notificationQueue = notificationQueue;
        }

        /// <summary>
        /// Passes straight through to the repository, which applies the category and optional
        /// hierarchy filters.
        /// </summary>
        public Task<List<PenetrationInfo>> GetPenetrationInfoList(long projectId, List<long> categoriesIds,
            long? hierarchyId)
        {
            return penetrationRepository.GetPenetrationInfoList(projectId, categoriesIds, hierarchyId);
        }

        public Task<PenetrationEntity> GetPenetrationFullById(long penetrationId, string penetrationLocalId)
        {
            return penetrationRepository.GetPenetrationFullById(penetrationId, penetrationLocalId);
        }

        /// <summary>
        /// Numbers are per project and category. Every label is parsed as a number, and a
        /// non-numeric label counts as 0. Example: labels "3", "7" and "A-2" give 3, 7 and 0, so
        /// the result is 8. No penetrations at all gives 1.
        /// </summary>
        public async Task<long> GetNextPenetrationNumber(long project, long category)
        {
            var penetrations =
                await penetrationRepository.GetAllAsync(p => p.ProjectId == project && p.CategoryId == category)
                    .ConfigureAwait(false);

            // Any() guards Max(), which would throw on an empty sequence.
            long max = penetrations.Any() ? penetrations.Select(p => PenetrationLabelToNumber(p.PenetrationLabel)).Max() : 0;
            return ++max;
        }

        /// <summary>
        /// Mutates and returns the same instance. The penetration joins an existing mixed set only
        /// when the code is non-blank, differs from its current code and already exists in the same
        /// project and category. It then takes the code plus the first match's label, number,
        /// coordinates and floor plan. If nothing matches, the penetration comes back untouched,
        /// including its QrCode. Nothing is written to storage.
        /// </summary>
        public async Task<PenetrationEntity> UpdatePenetrationForMixed(PenetrationEntity penetration, string qrCode)
        {
            var localPenetration = penetration;
            if (!string.IsNullOrWhiteSpace(qrCode) && !qrCode.Equals(localPenetration.QrCode))
            {
                var samePenetration = await penetrationRepository
                    .GetPenetrationsByQrCode(penetration.ProjectId, penetration.CategoryId, qrCode)
                    .ConfigureAwait(false);

                if (samePenetration.Any())
                {
                    var originalPenetration = samePenetration.First();
                    localPenetration = FillFieldsForTheMixedPenetration(localPenetration, qrCode, originalPenetration.PenetrationLabel,
                        originalPenetration.PenetrationNumber, originalPenetration.Coordinates, originalPenetration.FloorPlanEntityId);
                }
            }

            return localPenetration;
        }

        /// <summary>
        /// Takes the penetration out of its mixed set in memory only. It gets the next free number
        /// and that number as its label, empty coordinates and no floor plan, and the given qrCode
        /// is stored on it. Example: if the highest numeric label is 12, the result is number 13
        /// with label "13".
        /// </summary>
        public async Task<PenetrationEntity> DeletePenetrationFromMixed(PenetrationEntity penetration, string qrCode)
        {
            var localPenetration = penetration;
            var generatedPenetrationNumber = await GetNextPenetrationNumber(localPenetration.ProjectId, localPenetration.CategoryId).ConfigureAwait(false);

            localPenetration = FillFieldsForTheMixedPenetration(localPenetration, qrCode, generatedPenetrationNumber.ToString(),
                generatedPenetrationNumber, string.Empty, default(long?));
            return localPenetration;
        }

        /// <summary>
        /// An id of 0 means a new penetration is built. Any other id loads the stored one. On any
        /// exception the error is logged and the partly filled result is returned, so callers must
        /// handle a null Penetration or one without attributes or a number.
        /// </summary>
        public async Task<PenetraionWithHandleChanges> GetOrCreatePenetration(long penetrationId,
            string penetrationLocalId, long projectId, long categoryId, long hierarchyId,
            string hierarchyLocalId, List<SubProjectEntity> subProjectEntities)
        {
            var penetrationWithHandleChanges = new PenetraionWithHandleChanges();
            try
            {
                if (penetrationId == 0)
                {
                    penetrationWithHandleChanges.Penetration = new PenetrationEntity
                    {
                        ProjectId = projectId,
                        LocalUniqueId = idProvider.GetLocalUniqueId().ToString(),
                    };
                    // A new penetration counts as changed from the start, even though nothing has
                    // been saved yet.
                    penetrationWithHandleChanges.IsItemChanged = true;

                    // Fills the hierarchy levels from the given value up through its parents
                    // before numbering.
                    await SetHierarchyValuesToPenetration(penetrationWithHandleChanges.Penetration, hierarchyId, hierarchyLocalId).ConfigureAwait(false);

                    // The category must be set before numbering, because numbers are counted per
                    // project and category. A categoryId of 0 or less falls back to the first
                    // sub-project's category. An empty list makes First() throw, which lands in
                    // the catch with the penetration left without a category or number.
                    penetrationWithHandleChanges.Penetration.CategoryId = categoryId <= 0 ? subProjectEntities.First().CategoryId : categoryId;
                    var penetrationNumber = await GetNextPenetrationNumber(penetrationWithHandleChanges.Penetration.ProjectId,
                            penetrationWithHandleChanges.Penetration.CategoryId)
                        .ConfigureAwait(false);

                    // The label starts as the plain number, e.g. number 8 gives label "8".
                    penetrationWithHandleChanges.Penetration.PenetrationLabel = penetrationNumber.ToString();
                    penetrationWithHandleChanges.Penetration.PenetrationNumber = penetrationNumber;
                }
                else
                {
                    penetrationWithHandleChanges.Penetration =
                        await GetPenetrationFullById(penetrationId, penetrationLocalId).ConfigureAwait(false);
                }

                // A load can return null, so attributes are filled only for a penetration that
                // exists.
                if (penetrationWithHandleChanges.Penetration != null)
                {
                    await penetrationAttributeService.FillAttributes(penetrationWithHandleChanges).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                log.ErrorException("Failed to get or create penetration", ex);
            }

            return penetrationWithHandleChanges;
        }

        /// <summary>
        /// Saves the row first, then aligns mixed-set siblings, then saves attributes and
        /// additional products. Those last two steps need the penetration's Id, which is assigned
        /// here for a new record.
        /// </summary>
        public async Task<PenetrationEntity> SaveAsync(PenetrationEntity penetration)
        {
            if (penetration == null)
            {
                throw new ArgumentNullException($"{nameof(penetration)} is null");
            }

            if (penetration.PenetrationAttributes == null)
            {
                throw new ArgumentNullException($"{nameof(penetration.PenetrationAttributes)} is null");
            }

            if (penetration.PenetrationAdditionalProducts == null)
            {
                throw new ArgumentNullException($"{nameof(penetration.PenetrationAdditionalProducts)} is null");
            }

            // Newness is decided by a null Id before one is assigned below. A record whose Id is 0
            // or negative is updated, not added.
            var isNew = penetration.Id == null;
            // The label must not be null, since Trim() is called on it directly.
            penetration.PenetrationLabel = penetration.PenetrationLabel.Trim();
            penetration.SyncStatus = SyncStatus.Updated;
            // Both collections are captured here because ResetLazyLoadingValues nulls them on the
            // entity before it is written. They are saved separately at the end, and the returned
            // entity keeps them null.
            var attributes = penetration.PenetrationAttributes;
            var additionalproducts = penetration.PenetrationAdditionalProducts;

            ResetLazyLoadingValues(penetration);

            // An apply order is given once. A positive existing value is kept, so repeated saves
            // keep the record's original place.
            if (penetration.ApplyOrder <= 0)
            {
                penetration.ApplyOrder = idProvider.GetApplyOrder();
            }

            // Each path writes the row and then records an audit entry with the matching status.
            if (isNew)
            {
                penetration.Id = idProvider.GetId();
                await penetrationRepository.AddAsync(penetration).ConfigureAwait(false);
                await auditService.CreateAuditPenetrationEntity(penetration, AuditItemStatus.Created).ConfigureAwait(false);
            }
            else
            {
                await penetrationRepository.UpdateAsync(penetration).ConfigureAwait(false);
                await auditService.CreateAuditPenetrationEntity(penetration, AuditItemStatus.Updated).ConfigureAwait(false);
            }

            // Runs after the row is written, so the stored set already carries this penetration's
            // current label, number, coordinates and floor plan.
            await ChangeMixedPenetrationsSet(penetration).ConfigureAwait(false);
            await penetrationAttributeService.SavePenetrationAttributes(attributes, penetration).ConfigureAwait(false);
            await SaveAdditionalProducts(additionalproducts, penetration).ConfigureAwait(false);

            return penetration;
        }

        /// <summary>
        /// Copies this penetration's label, number, coordinates and floor plan to every other
        /// stored penetration with the same QR code in its project and category. A blank QR code
        /// means the penetration is in no set, and nothing happens.
        /// </summary>
        private async Task ChangeMixedPenetrationsSet(PenetrationEntity penetration)
        {
            if (!string.IsNullOrWhiteSpace(penetration.QrCode))
            {
                var localPenetrations = await penetrationRepository
                    .GetPenetrationsByQrCode(penetration.ProjectId, penetration.CategoryId, penetration.QrCode)
                    .ConfigureAwait(false);

                // Fewer than two matches leaves no sibling to align.
                if (localPenetrations.Count > 1)
                {
                    foreach (var mixedItem in localPenetrations)
                    {
                        // Only differing siblings are marked Updated and given an apply order, so
                        // unchanged ones are not queued for sync. The whole list is still written
                        // back.
                        if (IsMixedItemWasUpdated(mixedItem, penetration))
                        {
                            mixedItem.PenetrationLabel = penetration.PenetrationLabel;
                            mixedItem.PenetrationNumber = penetration.PenetrationNumber;
                            mixedItem.Coordinates = penetration.Coordinates;
                            mixedItem.FloorPlanEntityId = penetration.FloorPlanEntityId;
                            mixedItem.SyncStatus = SyncStatus.Updated;
                            if (mixedItem.ApplyOrder <= 0)
                            {
                                mixedItem.ApplyOrder = idProvider.GetApplyOrder();
                            }
                        }
                    }

                    await penetrationRepository.UpdateRangeAsync(localPenetrations).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Compares the four fields a mixed set shares. Strings are compared ordinally, and two
        /// nulls count as equal. Example: the same label and number but coordinates "10,20" against
        /// "10,21" returns true.
        /// </summary>
        private bool IsMixedItemWasUpdated(PenetrationEntity mixedItem, PenetrationEntity actualPenetration)
        {
            return !string.Equals(mixedItem.PenetrationLabel, actualPenetration.PenetrationLabel)
                   || mixedItem.PenetrationNumber != actualPenetration.PenetrationNumber
                   || !string.Equals(mixedItem.Coordinates, actualPenetration.Coordinates)
                   || mixedItem.FloorPlanEntityId != actualPenetration.FloorPlanEntityId;
        }

        /// <summary>
        /// Must run after the penetration has an Id, since Id.Value throws when it is null. Each
        /// image gets fresh ids and an apply order, is linked to the penetration and project, and
        /// has its file compressed and copied into the project folder. Images reach the repository
        /// in one batch only after the whole loop succeeds. An empty list does nothing.
        /// </summary>
        public async Task SaveImagesAsync(List<PenetrationImageEntity> images, PenetrationEntity penetration)
        {
            if (images.Any())
            {
                foreach (var penetrationImage in images)
                {
                    penetrationImage.Id = idProvider.GetId();
                    penetrationImage.LocalUniqueId = idProvider.GetLocalUniqueId().ToString();
                    penetrationImage.PenetrationId = penetration.Id.Value;
                    penetrationImage.PenetrationLocalUniqueId = penetration.LocalUniqueId;
                    penetrationImage.ProjectId = penetration.ProjectId;
                    // The location is the text after the last '/'. Example: "photos/a/img1.jpg"
                    // gives "img1.jpg", and a path with no '/' is used whole. A path ending in '/'
                    // gives an empty location and ends in the throw below. A null Path throws
                    // inside GetImageLocationFromPath before that check is reached.
                    penetrationImage.Location = GetImageLocationFromPath(penetrationImage.Path);
                    penetrationImage.SyncStatus = SyncStatus.Updated;
                    penetrationImage.ApplyOrder = idProvider.GetApplyOrder();
                    penetrationImage.CreatedDate = DateTime.UtcNow;

                    if (!string.IsNullOrWhiteSpace(penetrationImage.Location) && !string.IsNullOrWhiteSpace(penetrationImage.Path))
                    {
                        // Path is replaced with the path returned for the copied file, so the
                        // stored record points at the project-folder copy.
                        penetrationImage.Path = await localStorageProvider.CompressAndCopyImageToProjectFolder(penetrationImage.Path, penetrationImage.Location, penetrationImage.ProjectId).ConfigureAwait(false);
                    }
                    else
                    {
                        // Throwing here stops the loop, so none of the images in this call are
                        // added to the repository.
                        var message = $"The penetration imager has empty location. Image [ImageId: {penetrationImage.Id}] | ProjectId: {penetrationImage.ProjectId} | PenetrationId: {penetrationImage.PenetrationId}";
                        log.Error(message);
                        throw new Exception(message);
                    }
                }

                await penetrationImageRepository.AddRangeAsync(images).ConfigureAwait(false);
            }
        }

        private async Task SaveAdditionalProducts(List<PenetrationProductEntity> additionalproducts, PenetrationEntity penetration)
        {
            var createdAdditionalProducts = new List<PenetrationProductEntity>();
            var updatedAdditionalProducts = new List<PenetrationProductEntity>();
            var deletedAdditionalProducts = new List<PenetrationProductEntity>();

            // Only products marked Updated are touched. Every one of them gets a new apply order,
            // including updates and removals.
            foreach (var penetrationProduct in additionalproducts.Where(x => x.SyncStatus == SyncStatus.Updated))
            {
                penetrationProduct.ApplyOrder = idProvider.GetApplyOrder();

                // An Updated product with no Id, or Id 0, that is not deleted is new. It gets a
                // real id and is linked to the parent's current Id and LocalUniqueId.
                if ((penetrationProduct.Id == 0 || penetrationProduct.Id == null) && !penetrationProduct.IsDeleted)
                {
                    penetrationProduct.Id = idProvider.GetId();
                    penetrationProduct.PenetrationId = penetration.Id;
                    penetrationProduct.PenetrationLocalUniqueId = penetration.LocalUniqueId;
                    createdAdditionalProducts.Add(penetrationProduct);
                    continue;
                }

                // Only a deleted product with a negative id is removed outright.
                if (penetrationProduct.Id < 0 && penetrationProduct.IsDeleted && penetrationProduct.SyncStatus == SyncStatus.Updated)
                {
                    deletedAdditionalProducts.Add(penetrationProduct);
                    continue;
                }

                // Everything left is updated. That includes deleted products with a positive id
                // and deleted products with no id, which are updated rather than removed.
                updatedAdditionalProducts.Add(penetrationProduct);
            }

            // Removals, then updates, then additions. Each call receives its list even when the
            // list is empty.
            await productsService.RemoveRangeAsync(deletedAdditionalProducts).ConfigureAwait(false);
            await productsService.UpdateRangeAsync(updatedAdditionalProducts).ConfigureAwait(false);
            await productsService.AddRangeAsync(createdAdditionalProducts).ConfigureAwait(false);
        }

        /// <summary>
        /// A failed parse leaves number at 0, so null, empty or non-numeric labels count as 0.
        /// Example: "12" gives 12 and "12a" gives 0.
        /// </summary>
        private long PenetrationLabelToNumber(string label)
        {
            long.TryParse(label, out var number);
            return number;
        }

        private string GetImageLocationFromPath(string imagePath)
        {
            return imagePath.Split('/').Last();
        }

        /// <summary>
        /// A hierarchyId of 0 means no hierarchy, and nothing is set. A positive id is looked up
        /// directly. A negative id is looked up by its local id, and only when that local id is
        /// non-empty. When no value is found the method returns silently. A level-two or
        /// level-three value recurses to its parent, so a level-three value with id 30, parent 20
        /// and grandparent 10 fills all three levels. A level-one value stops the recursion.
        /// </summary>
        private async Task SetHierarchyValuesToPenetration(PenetrationEntity penetration, long hierarchyId, string hierarchyLocalId)
        {
            if (hierarchyId != 0)
            {
                HierarchyValueEntity hierarchyValue = null;
                if (hierarchyId > 0)
                {
                    hierarchyValue = await hierarchyService.GetHierarchyValueById(hierarchyId).ConfigureAwait(false);
                }
                else if (!string.IsNullOrEmpty(hierarchyLocalId))
                {
                    hierarchyValue = await hierarchyService.GetHierarchyValueByLocalId(hierarchyLocalId).ConfigureAwait(false);
                }

                if (hierarchyValue == null)
                {
                    return;
                }

                switch (hierarchyValue.Level)
                {
                    case HierarchyLevels.LevelOne:

                        // Stores the id that was passed in, which may be negative when the value
                        // was found by local id.
                        penetration.HierarchyLevelOneId = hierarchyId;
                        penetration.HierarchyLevelOne = hierarchyValue;
                        penetration.HierarchyLevel1LocalUniqueId = hierarchyValue.LocalUniqueId;
                        break;

                    case HierarchyLevels.LevelTwo:

                        penetration.HierarchyLevelTwoId = hierarchyId;
                        penetration.HierarchyLevelTwo = hierarchyValue;
                        penetration.HierarchyLevel2LocalUniqueId = hierarchyValue.LocalUniqueId;
                        if (hierarchyValue.ParentId.HasValue)
                        {
                            await SetHierarchyValuesToPenetration(penetration, hierarchyValue.ParentId.Value, hierarchyValue.ParentLocalUniqueId).ConfigureAwait(false);
                        }
                        break;

                    case HierarchyLevels.LevelThree:

                        penetration.HierarchyLevelThreeId = hierarchyId;
                        penetration.HierarchyLevelThree = hierarchyValue;
                        penetration.HierarchyLevel3LocalUniqueId = hierarchyValue.LocalUniqueId;
                        if (hierarchyValue.ParentId.HasValue)
                        {
                            await SetHierarchyValuesToPenetration(penetration, hierarchyValue.ParentId.Value, hierarchyValue.ParentLocalUniqueId).ConfigureAwait(false);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Nulls every navigation property and both child collections. PenetrationImages is left as
        /// it is.
        /// </summary>
        private void ResetLazyLoadingValues(PenetrationEntity penetration)
        {
            penetration.PenetrationAttributes = null;
            penetration.Product = null;
            penetration.Project = null;
            penetration.FloorPlanEntity = null;
            penetration.HierarchyLevelOne = null;
            penetration.HierarchyLevelTwo = null;
            penetration.HierarchyLevelThree = null;
            penetration.PenetrationAdditionalProducts = null;
        }

        /// <summary>
        /// Sets the five fields a mixed set shares, writing onto the passed instance and returning
        /// that same instance.
        /// </summary>
        private PenetrationEntity FillFieldsForTheMixedPenetration(PenetrationEntity penetration, string qrCode,
            string penetrationLabel, long penetrationNumber, string coordinates, long? floorPlanEntityId)
        {
            penetration.QrCode = qrCode;
            penetration.PenetrationLabel = penetrationLabel;
            penetration.PenetrationNumber = penetrationNumber;
            penetration.Coordinates = coordinates;
            penetration.FloorPlanEntityId = floorPlanEntityId;

            return penetration;
        }

        /// <summary>
        /// Merges stored state into an in-memory penetration. Id must have a value, since Id.Value
        /// is read directly. The result is null when the stored record is missing or deleted.
        /// Images always come from storage. A negative in-memory Id is replaced by the stored Id,
        /// and the hierarchy links and child items follow it. Attribute ids are then refreshed, and
        /// the product list is replaced by the stored one.
        /// </summary>
        public async Task<PenetrationEntity> UpdatePenetrationData(PenetrationEntity penetrationEntity)
        {
            var penetrationInStorage = await GetPenetrationFullById(penetrationEntity.Id.Value, penetrationEntity.LocalUniqueId).ConfigureAwait(false);

            if (penetrationInStorage == null || penetrationInStorage.IsDeleted)
            {
                return null;
            }
            else
            {
                penetrationEntity.PenetrationImages = penetrationInStorage.PenetrationImages;
                if (penetrationEntity.Id < 0)
                {
                    penetrationEntity.Id = penetrationInStorage.Id;
                    SetNewHierarchiesToThePenetration(penetrationEntity, penetrationInStorage);
                    // Re-links attributes and products to the stored Id. The product list is then
                    // swapped for the stored list a few lines below.
                    SetNewPenetrationIdToChildItems(penetrationEntity, penetrationInStorage.Id);
                }

                FetchNewIdsToAttributes(penetrationEntity, penetrationInStorage);

                FetchNewPenetrationProducts(penetrationEntity, penetrationInStorage);

                return penetrationEntity;
            }
        }

        /// <summary>
        /// Re-resolves only those hierarchy levels whose id is negative, using the matching local
        /// unique id. A level that cannot be found ends up with a null entity and a null id.
        /// Positive ids are left untouched. The existence check runs only for a penetration that
        /// has an Id, and a missing or deleted stored record gives null.
        /// </summary>
        public async Task<PenetrationEntity> ResetHierarchiesInThePenetration(PenetrationEntity penetration)
        {
            if (penetration.Id != null)
            {
                var penetrationInStorage = await GetPenetrationFullById(penetration.Id.Value, penetration.LocalUniqueId).ConfigureAwait(false);
                if (penetrationInStorage == null || penetrationInStorage.IsDeleted)
                {
                    return null;
                }
            }

            if (penetration.HierarchyLevelOneId != null && penetration.HierarchyLevelOneId < 0)
            {
                penetration.HierarchyLevelOne = await hierarchyService.GetHierarchyValueByLocalId(penetration.HierarchyLevel1LocalUniqueId);
                penetration.HierarchyLevelOneId = penetration.HierarchyLevelOne?.Id;
            }

            if (penetration.HierarchyLevelTwoId != null && penetration.HierarchyLevelTwoId < 0)
            {
                penetration.HierarchyLevelTwo = await hierarchyService.GetHierarchyValueByLocalId(penetration.HierarchyLevel2LocalUniqueId);
                penetration.HierarchyLevelTwoId = penetration.HierarchyLevelTwo?.Id;
            }

            if (penetration.HierarchyLevelThreeId != null && penetration.HierarchyLevelThreeId < 0)
            {
                penetration.HierarchyLevelThree = await hierarchyService.GetHierarchyValueByLocalId(penetration.HierarchyLevel3LocalUniqueId);
                penetration.HierarchyLevelThreeId = penetration.HierarchyLevelThree?.Id;
            }

            return penetration;
        }

        /// <summary>
        /// Builds copyCount copies in memory, then writes them in one pass. Numbers are consecutive
        /// from the next free number. Example: next number 15 and copyCount 3 give 15, 16 and 17.
        /// Any exception, including a source that is not found, raises a copy error notice and is
        /// logged, not rethrown. The four save calls are separate, so earlier saves stay done if a
        /// later one throws.
        /// </summary>
        public async Task CopyPenetration(long penetrationId, string penetrationLocalId, int copyCount)
        {
            try
            {
                var penetration = await GetPenetrationFullById(penetrationId, penetrationLocalId).ConfigureAwait(false);
                long firstPenetrationNumber = await GetNextPenetrationNumber(penetration.ProjectId, penetration.CategoryId).ConfigureAwait(false);
                var penetrationsList = new List<PenetrationEntity>();
                var additionalProductsList = new List<PenetrationProductEntity>();
                var attributesList = new List<PenetrationAttributeEntity>();
                var auditPenetrationList = new List<AuditPenetrationEntity>();

                // Computed once from the stored labels the repository returns for this label,
                // project and category. Each copy then passes its loop index to the label
                // generator.
                var startingIndex = await GetMaxIndex(penetration).ConfigureAwait(false);

                for (var i = 0; i < copyCount; i++)
                {
                    var newPenetration = CreateCopyOfPenetration(penetration, firstPenetrationNumber + i);
                    newPenetration.PenetrationLabel = penetrationLabelGenerator.GeneratePenetrationLabel(penetration.PenetrationLabel, startingIndex, i);

                    var copiedAdditionalProducts = productsService.CopyPenetrationAdditionalProducts(newPenetration,
                        penetration.PenetrationAdditionalProducts);
                    var copiedAttributes =
                        penetrationAttributeService.CopyPenetrationAttributesToPenetration(newPenetration,
                            penetration.PenetrationAttributes);

                    var auditPenetration =
                        auditService.CreateAuditPenetrationEntityNoSave(newPenetration, AuditItemStatus.Created);

                    penetrationsList.Add(newPenetration);
                    additionalProductsList.AddRange(copiedAdditionalProducts);
                    attributesList.AddRange(copiedAttributes);
                    auditPenetrationList.Add(auditPenetration);
                }

                // Must run before AddRangeAsync, so no copy is stored under a label that already
                // exists.
                await FindAndResolveConflictPenetrations(penetrationsList, penetration).ConfigureAwait(false);

                await penetrationRepository.AddRangeAsync(penetrationsList).ConfigureAwait(false);
                await productsService.AddRangeAsync(additionalProductsList).ConfigureAwait(false);
                await penetrationAttributeService.SaveNewPenetrationAttributes(attributesList).ConfigureAwait(false);
                await auditService.SaveAuditPenetrationEntityList(auditPenetrationList).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                notificationQueue.SetError(ErrorState.CopyingFailed);
                log.ErrorException($"Failed to copy penetration, count {copyCount}", ex);
            }
        }

        public Task<List<PenetrationImageEntity>> GetImagesByPenetrationIdAsync(long penetrationId)
        {
            return penetrationImageRepository.GetAllByPenetrationIdAsync(penetrationId);
        }

        /// <summary>
        /// Returns true whenever HierarchyLevelOne is set after the lookup, including when it was
        /// already set before this call.
        /// </summary>
        public async Task<bool> RestoreHierarchies(PenetrationEntity penetration, long hierarchyId, string hierarchyLocalId)
        {
            await SetHierarchyValuesToPenetration(penetration, hierarchyId, hierarchyLocalId).ConfigureAwait(false);

            return penetration.HierarchyLevelOne != null;
        }

        /// <summary>
        /// A penetration without an Id has not been saved yet and counts as existing. Otherwise the
        /// repository checks by Id and local id.
        /// </summary>
        public async Task<bool> IsPenetrationExist(PenetrationEntity penetration)
        {
            return !penetration.Id.HasValue || await penetrationRepository.IsPenetrationExist(penetration.Id.Value, penetration.LocalUniqueId)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Copies only the fields listed below and gives the copy new ids, an apply order, Updated
        /// status and UTC timestamps. The label, QR code, coordinates, floor plan, attributes,
        /// products and images are not copied, so a copy never joins the source's mixed set. The
        /// caller sets the label.
        /// </summary>
        private PenetrationEntity CreateCopyOfPenetration(PenetrationEntity penetration, long penetrationNumber)
        {
            var newPenetration = new PenetrationEntity
            {
                Id = idProvider.GetId(),
                LocalUniqueId = idProvider.GetLocalUniqueId().ToString(),
                PenetrationNumber = penetrationNumber,
                ApplyOrder = idProvider.GetApplyOrder(),
                SyncStatus = SyncStatus.Updated,
                CreatedDate = DateTime.UtcNow,
                UpdatedDate = DateTime.UtcNow,
                ProductName = penetration.ProductName,
                ProjectId = penetration.ProjectId,
                ApprovalId = penetration.ApprovalId,
                CategoryId = penetration.CategoryId,
                HierarchyLevel1LocalUniqueId = penetration.HierarchyLevel1LocalUniqueId,
                HierarchyLevel2LocalUniqueId = penetration.HierarchyLevel2LocalUniqueId,
                HierarchyLevel3LocalUniqueId = penetration.HierarchyLevel3LocalUniqueId,
                HierarchyLevelOneId = penetration.HierarchyLevelOneId,
                HierarchyLevelTwoId = penetration.HierarchyLevelTwoId,
                HierarchyLevelThreeId = penetration.HierarchyLevelThreeId,
                ProductId = penetration.ProductId
            };

            return newPenetration;
        }

        private async Task<int> GetMaxIndex(PenetrationEntity penetration)
        {
            var penetrations = await penetrationRepository.GePenetrationsByLabel(penetration.PenetrationLabel,
                    penetration.ProjectId, penetration.CategoryId)
                .ConfigureAwait(false);

            return penetrationLabelGenerator.GetStartingIndex(
                penetrations.Select(x => x.PenetrationLabel).ToList(),
                penetration.PenetrationLabel);
        }

        /// <summary>
        /// Asks the repository which of the new labels clash with stored ones, renames the clashing
        /// copies and asks again. The loop ends only when the repository reports no conflict.
        /// </summary>
        private async Task FindAndResolveConflictPenetrations(List<PenetrationEntity> penetrationsList, PenetrationEntity penetration)
        {
            var conflictPenetrations = await penetrationRepository
                .GetConflictPenetrations(penetrationsList, penetration.ProjectId, penetration.CategoryId).ConfigureAwait(false);

            while(conflictPenetrations.Any())
            {
                ResolveConflicts(penetrationsList, conflictPenetrations);
                conflictPenetrations = await penetrationRepository
                    .GetConflictPenetrations(penetrationsList, penetration.ProjectId, penetration.CategoryId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each conflict renames only the first copy whose label matches it exactly (ordinal). A
        /// conflict with no matching copy is skipped.
        /// </summary>
        private void ResolveConflicts(List<PenetrationEntity> penetrationsList, List<PenetrationEntity> conflictPenetrations)
        {
            foreach(var conflict in conflictPenetrations)
            {
                var itemInConflict =
                    penetrationsList.FirstOrDefault(x => string.Equals(conflict.PenetrationLabel, x.PenetrationLabel));
                if (itemInConflict != null)
                {
                    itemInConflict.PenetrationLabel =
                        penetrationLabelGenerator.GeneratePenetrationLabelWithHash(itemInConflict.PenetrationLabel);
                }
            }
        }

        /// <summary>
        /// Copies the hierarchy ids and entities from the stored penetration. The local unique id
        /// fields are not copied.
        /// </summary>
        private void SetNewHierarchiesToThePenetration(PenetrationEntity penetration, PenetrationEntity newPenetration)
        {
            penetration.HierarchyLevelOne = newPenetration.HierarchyLevelOne;
            penetration.HierarchyLevelTwo = newPenetration.HierarchyLevelTwo;
            penetration.HierarchyLevelThree = newPenetration.HierarchyLevelThree;
            penetration.HierarchyLevelOneId = newPenetration.HierarchyLevelOneId;
            penetration.HierarchyLevelTwoId = newPenetration.HierarchyLevelTwoId;
            penetration.HierarchyLevelThreeId = newPenetration.HierarchyLevelThreeId;
        }

        /// <summary>
        /// Gives in-memory attributes that still have a negative id the stored id of the attribute
        /// with the same LocalUniqueId. Attributes with no match keep their negative id. If either
        /// attribute list is null, the method logs and changes nothing.
        /// </summary>
        private void FetchNewIdsToAttributes(PenetrationEntity penetrationEntity, PenetrationEntity newPenetration)
        {
            if (penetrationEntity.PenetrationAttributes == null || newPenetration.PenetrationAttributes == null)
            {
                log.Info($"{typeof(PenetrationService).Name} Attributes are empty, NewId={newPenetration.Id}, NewLocalId={newPenetration.LocalUniqueId}, Id={penetrationEntity.Id}, LocalId={penetrationEntity.LocalUniqueId}, NewAttrEmpty={newPenetration.PenetrationAttributes == null}, CurrentAttrEmpty={penetrationEntity.PenetrationAttributes == null}");
                return;
            }

            foreach (var attribute in penetrationEntity.PenetrationAttributes.Where(p => p.Id < 0))
            {
                var newAttribute = newPenetration.PenetrationAttributes.FirstOrDefault(pr =>
                    string.Equals(pr.LocalUniqueId, attribute.LocalUniqueId));
                if (newAttribute != null)
                {
                    attribute.Id = newAttribute.Id;
                }
            }
        }

        /// <summary>
        /// Replaces the list reference, so afterwards both entities share the same product list
        /// instance.
        /// </summary>
        private void FetchNewPenetrationProducts(PenetrationEntity penetrationEntity, PenetrationEntity newPenetration)
        {
            penetrationEntity.PenetrationAdditionalProducts = newPenetration.PenetrationAdditionalProducts;
        }

        /// <summary>
        /// Sets PenetrationId on every attribute and additional product. A null collection is
        /// skipped.
        /// </summary>
        private void SetNewPenetrationIdToChildItems(PenetrationEntity penetration, long? id)
        {
            if (penetration.PenetrationAttributes != null)
            {
                foreach (var attr in penetration.PenetrationAttributes)
                {
                    attr.PenetrationId = id;
                }
            }

            if (penetration.PenetrationAdditionalProducts != null)
            {
                foreach (var product in penetration.PenetrationAdditionalProducts)
                {
                    product.PenetrationId = id;
                }
            }
        }
    }
}
