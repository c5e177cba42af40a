/*
 * Checks a penetration before it is saved and reports each failure through the shared notification
 * queue. Validate runs its checks in a fixed order and stops at the first failure: null entity,
 * label, QR code format, floor plan assignment, then the extra anchor checks. Every path that
 * returns false from Validate leaves at least one error state on the queue, so the caller gets a
 * single flag and the queue holds the reason. Label uniqueness is checked against the repository
 * within the same project and category, and the anchor DMC checks are handed to the DMC code
 * service.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using DataAccess.Database.Repositories;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessLogic.Services
{
    using CrossCutting.Interfaces;
    using Models;
    using Models.Constants;
    using Models.Extensions;

    public class PenetrationValidationService : IPenetrationValidationService
    {
        private readonly IPenetrationRepository penetrationRepository;
        private readonly INotificationQueue notificationQueue;
        private readonly IQrCodeService qrCodeService;
        private readonly IRepository<FloorPlanEntity> floorPlanRepository;
        private readonly IDmcCodeService dmcCodeService;

        public PenetrationValidationService(
            IPenetrationRepository penetrationRepository,
            INotificationQueue notificationQueue,
            IQrCodeService qrCodeService,
            IRepository<FloorPlanEntity> floorPlanRepository,
            IDmcCodeService dmcCodeService)
        {
            this.penetrationRepository = penetrationRepository;
            this.notificationQueue = notificationQueue;
            this.qrCodeService = qrCodeService;
            this.floorPlanRepository = floorPlanRepository;
            this.dmcCodeService = dmcCodeService;
        }

        /// <summary>
        /// Labels longer than this value fail ValidatePenetrationLabel; a label of exactly this
        /// length passes.
        /// </summary>
        public int ItemLabelMaxLength => KeyConstants.MaxItemLabelLength;

        /// <summary>
        /// When reached through Validate, any false result here is followed by InvalidItemLabel, so
        /// the queue can hold both the specific label error and the generic one.
        /// </summary>
        public async Task<bool> ValidatePenetrationLabel(PenetrationEntity penetration)
        {
            // Whitespace-only labels count as empty, so "   " fails here rather than reaching the
            // length check.
            if (string.IsNullOrWhiteSpace(penetration.PenetrationLabel))
            {
                this.notificationQueue.SetError(ErrorState.PenetrationLabelCanNotBeEmpty);
                return false;
            }

            // This rejection queues no error of its own. The caller, Validate, then queues
            // InvalidItemLabel.
            if (penetration.PenetrationLabel.Length > this.ItemLabelMaxLength)
            {
                return false;
            }

            // Runs after the cheap checks, so the repository is queried only for labels that are
            // non-empty and within the length limit.
            if (!await this.CheckIfUnique(penetration)
                .ConfigureAwait(false))
            {
                this.notificationQueue.SetError(ErrorState.PenetrationLabelIsNotUnique);
                return false;
            }

            return true;
        }

        public async Task<bool> Validate(PenetrationEntity penetration)
        {
            // A null entity is reported as an unknown exception rather than as a validation error,
            // and no further checks run.
            if (penetration == null)
            {
                this.notificationQueue.SetError(ErrorState.UnknownException);
                return false;
            }


            if (!await this.ValidatePenetrationLabel(penetration)
                .ConfigureAwait(false))
            {
                this.notificationQueue.SetError(ErrorState.InvalidItemLabel);
                return false;
            }

            // A false result here queues the QR-format error on top of anything QrCodeService
            // itself queued, such as the length error.
            if (!this.qrCodeService.ValidateQrCode(penetration.QrCode))
            {
                this.notificationQueue.SetError(ErrorState.NotEltezaQrCode);
                return false;
            }

            // A floor plan is required only when the penetration has coordinates; with null or
            // empty Coordinates, FloorPlanEntityId is not checked at all.
            if (!string.IsNullOrEmpty(penetration.Coordinates)
                && !await this.floorPlanRepository.AnyAsync(f => f.Id == penetration.FloorPlanEntityId))
            {
                this.notificationQueue.SetError(ErrorState.UnassignedFloorplan);
                return false;
            }

            // Only anchor-type penetrations get the product and DMC checks; other types pass as
            // soon as the shared checks pass.
            if (penetration.GetCategoryType() == ItemType.Anchor)
            {
                return await this.ValidateAnchor(penetration)
                .ConfigureAwait(false);
            }

            return true;
        }

        /// <summary>
        /// Product first, then DMC presence, then DMC uniqueness, so the uniqueness query runs only
        /// when a product is selected and the DMC service reports the code as not empty.
        /// </summary>
        private async Task<bool> ValidateAnchor(PenetrationEntity penetration)
        {
            if (penetration.Product == null)
            {
                this.notificationQueue.SetError(ErrorState.MainProductNotSelected);
                return false;
            }

            if (this.IsDmcCodeEmpty(penetration))
            {
                this.notificationQueue.SetError(ErrorState.DmcCodeIsEmpty);
                return false;
            }

            if (!await this.IsUniqueDmcCode(penetration)
                .ConfigureAwait(false))
            {
                this.notificationQueue.SetError(ErrorState.AnchorDmcIsNotUnique);
                return false;
            }

            return true;
        }

        private bool IsDmcCodeEmpty(PenetrationEntity penetration)
        {
            // Each DMC part is read through ?.SelectedValue, so a missing article, batch or serial
            // attribute is passed as null instead of throwing.
            return this.dmcCodeService.IsDmcCodeEmpty(
                penetration.GetArticleNumber()?.SelectedValue, 
                penetration.GetBatchNumber()?.SelectedValue, 
                penetration.GetSerialNumber()?.SelectedValue);
        }

        /// <summary>
        /// Reports a clash when another penetration (different Id) in the same project and category
        /// has the same label after trimming and ignoring case. A match that has the same non-blank
        /// QR code, compared case-insensitively, is not counted, so penetrations sharing one QR
        /// code may share a label. For example, "Wall 1" and " wall 1 " with QR codes ABC and abc
        /// are allowed, but with ABC and XYZ, with one code blank, or with both codes blank, they
        /// clash.
        /// </summary>
        private async Task<bool> CheckIfUnique(PenetrationEntity penetration)
        {
            return !(await this.penetrationRepository.GetAllAsync(
                    x => x.ProjectId == penetration.ProjectId &&
                    x.CategoryId == penetration.CategoryId &&
                    x.Id != penetration.Id)
                .ConfigureAwait(false))
                .Any(x => (string.IsNullOrWhiteSpace(x.QrCode) && string.IsNullOrWhiteSpace(penetration.QrCode) || !string.Equals(x.QrCode, penetration.QrCode, StringComparison.InvariantCultureIgnoreCase)) && string.Equals(x.PenetrationLabel.ToLower().Trim(), penetration.PenetrationLabel.ToLower().Trim(), StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Forwards the project, category, own Id and the three DMC parts to the DMC service, which
        /// decides uniqueness; missing parts are passed as null.
        /// </summary>
        private Task<bool> IsUniqueDmcCode(PenetrationEntity penetration)
        {
            return this.dmcCodeService
                .IsUniqueDmc(
                    penetration.ProjectId, 
                    penetration.CategoryId, 
                    penetration.Id, 
                    penetration.GetArticleNumber()?.SelectedValue,
                    penetration.GetBatchNumber()?.SelectedValue, 
                    penetration.GetSerialNumber()?.SelectedValue);
        }

    }
}
