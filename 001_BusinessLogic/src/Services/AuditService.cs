/*
 * Audit records are created in two ways. A hierarchy audit takes only an id and loads the full
 * hierarchy value, with its Hierarchy, from the repository before building the record. A
 * penetration audit is built from the entity the caller passes in. It is either saved at once, or
 * returned unsaved so that callers can collect several and store them with
 * SaveAuditPenetrationEntityList in one AddRangeAsync call. Each record gets a new id from
 * IIdProvider, along with the platform name in lower case and the device id from
 * IDeviceInfoService.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using Models;
using Models.Audit;

namespace BusinessLogic.Services
{
    /// <summary>
    /// Builds audit records for hierarchy values and penetrations, tagged with device details and a
    /// local timestamp, and sets SyncStatus to Updated.
    /// </summary>
    public class AuditService : IAuditService
    {
        /// <summary>
        /// Format arguments in order: penetration coordinates, floor plan id, device model,
        /// platform version and app build version. For example, coordinates "A1", floor plan 5,
        /// model "M", version "V" and build "B" give Marker="A1", 2DPlan="5",
        /// spec=MODEL:"M"|SDK:"V"|VC:"B".
        /// </summary>
        private const string penetrationInfoTemplate = "Marker=\"{0}\", 2DPlan=\"{1}\", spec=MODEL:\"{2}\"|SDK:\"{3}\"|VC:\"{4}\"";

        private readonly IRepository<AuditHierarchyEntity> auditHierarchyRepository;
        private readonly IRepository<AuditPenetrationEntity> auditPenetrationRepository;
        private readonly IRepository<HierarchyValueEntity> hierarchyValueRepository;
        private readonly IIdProvider idProvider;
        private readonly IDeviceInfoService deviceInfoService;

        public AuditService(
            IRepository<AuditHierarchyEntity> auditHierarchyRepository,
            IRepository<AuditPenetrationEntity> auditPenetrationRepository,
            IRepository<HierarchyValueEntity> hierarchyValueRepository,
            IIdProvider idProvider,
            IDeviceInfoService deviceInfoService)
        {
            this.auditHierarchyRepository = auditHierarchyRepository;
            this.auditPenetrationRepository = auditPenetrationRepository;
            this.hierarchyValueRepository = hierarchyValueRepository;
            this.idProvider = idProvider;
            this.deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// The value must exist and come back with Hierarchy loaded, and its Id must be set.
        /// Otherwise reading Hierarchy.Name or Id.Value throws before anything is stored.
        /// </summary>
        public async Task CreateAuditHierarchyEntity(long hierarchyValueId)
        {
            var hierarchyValue = await hierarchyValueRepository.GetFullByIdAsync(hierarchyValueId).ConfigureAwait(false);
            // MobileLocalDate uses the device's local clock, formatted with the invariant culture.
            // The quoted 'T' and 'Z' are written out as literal characters.
            var auditHierarchyEntity = new AuditHierarchyEntity
            {
                Id = idProvider.GetId(),
                DeviceType = deviceInfoService.Platform.ToString().ToLower(),
                HierarchyName = hierarchyValue.Hierarchy.Name,
                HierarchyValueLocalUniqueId = hierarchyValue.LocalUniqueId,
                HierarchyValueId = hierarchyValue.Id.Value,
                HierarchyValueName = hierarchyValue.Name,
                MobileLocalDate = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture.DateTimeFormat),
                ProjectId = hierarchyValue.ProjectId,
                Status = AuditItemStatus.Created,
                SyncStatus = SyncStatus.Updated,
                UserId = hierarchyValue.UserId,
                Uuid = deviceInfoService.DeviceId,
            };

            await auditHierarchyRepository.AddAsync(auditHierarchyEntity).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the same record as CreateAuditPenetrationEntityNoSave and stores it at once. The
        /// caller picks the status, so one method covers every kind of penetration change.
        /// </summary>
        public async Task CreateAuditPenetrationEntity(PenetrationEntity penetration, AuditItemStatus auditItemStatus)
        {
            var penetrationInfo = string.Format(
                   penetrationInfoTemplate,
                   penetration.Coordinates,
                   penetration.FloorPlanEntityId,
                   deviceInfoService.Model,
                   deviceInfoService.PlatformVersion,
                   deviceInfoService.AppBuildVersion);

            var auditEntity = new AuditPenetrationEntity
            {
                Id = idProvider.GetId(),
                CategoryId = penetration.CategoryId,
                Info = penetrationInfo,
                DeviceType = deviceInfoService.Platform.ToString().ToLower(),
                PenetrationId = penetration.Id.Value,
                PenetrationItemLabel = penetration.PenetrationLabel,
                PenetrationLocalUniqueId = penetration.LocalUniqueId,
                ProjectId = penetration.ProjectId,
                MobileLocalDate = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture.DateTimeFormat),
                Status = auditItemStatus,
                SyncStatus = SyncStatus.Updated,
                UserId = penetration.UserId,
                Uuid = deviceInfoService.DeviceId,
            };

            await auditPenetrationRepository.AddAsync(auditEntity).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the record without storing it; nothing is persisted until the caller passes it
        /// to SaveAuditPenetrationEntityList. The id is still taken from idProvider at this point.
        /// </summary>
        public AuditPenetrationEntity CreateAuditPenetrationEntityNoSave(PenetrationEntity penetration, AuditItemStatus auditItemStatus)
        {
            var penetrationInfo = string.Format(
                    penetrationInfoTemplate,
                     penetration.Coordinates,
                    penetration.FloorPlanEntityId,
                    deviceInfoService.Model,
                    deviceInfoService.PlatformVersion,
                    deviceInfoService.AppBuildVersion);

            var auditEntity = new AuditPenetrationEntity
            {
                Id = idProvider.GetId(),
                CategoryId = penetration.CategoryId,
                Info = penetrationInfo,
                DeviceType = deviceInfoService.Platform.ToString().ToLower(),
                PenetrationId = penetration.Id.Value,
                PenetrationItemLabel = penetration.PenetrationLabel,
                PenetrationLocalUniqueId = penetration.LocalUniqueId,
                ProjectId = penetration.ProjectId,
                MobileLocalDate = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture.DateTimeFormat),
                Status = auditItemStatus,
                SyncStatus = SyncStatus.Updated,
                UserId = penetration.UserId,
                Uuid = deviceInfoService.DeviceId,
            };

            return auditEntity;
        }

        /// <summary>
        /// Inserts the whole list in one repository call, for records built by
        /// CreateAuditPenetrationEntityNoSave.
        /// </summary>
        public async Task SaveAuditPenetrationEntityList(List<AuditPenetrationEntity> auditPenetrationEntityList)
        {
            await auditPenetrationRepository.AddRangeAsync(auditPenetrationEntityList).ConfigureAwait(false);
        }
    }
}
