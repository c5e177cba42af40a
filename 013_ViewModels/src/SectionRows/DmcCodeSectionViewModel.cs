/*
 * Builds and drives the anchor-only section that shows an anchor's article, batch and serial
 * numbers and lets the user fill them in by scanning a DMC code. BuildCells, or its overload that
 * first stores the product catalog, creates one DmcCodeAttributesControlViewModel from the current
 * attributes and wires up its commands. The scan command checks or requests camera permission,
 * subscribes to DmcCodeScannedMessage and navigates to the scan page. The scanned code then
 * arrives in OnDmcCodeScanned, which drops the subscription, validates the code, checks that it is
 * unique, matches its article against the catalog and writes the three attributes before raising
 * DmcSectionChangedEvent. The catalog has to be supplied through the overload before any scan
 * result is handled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;
using Models;
using Models.Enums;
using Models.Extensions;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using ViewModels.Interfaces;
using ViewModels.SectionRows.Common;
using ViewModels.SubViewModels.ItemDetailsViewModels;

namespace ViewModels.SectionRows
{
    public class DmcCodeSectionViewModel : EditableSectionViewModel, IDmcCodeSectionViewModel
    {
        private readonly IDevicePermissions devicePermissions;
        private readonly IDeviceSettingsOpener deviceSettingsOpener;
        private readonly IUserMessages userMessages;
        private readonly IMvxMessenger messenger;
        private readonly IMvxLanguageBinder textSource;
        private readonly IDmcCodeService dmcCodeService;
        private readonly INotificationQueue notificationQueue;

        /// <summary>
        /// This is the only cell the section owns; it is kept so that a rebuild can remove the old
        /// instance before adding the new one.
        /// </summary>
        private DmcCodeAttributesControlViewModel dmcCodeCellViewModel;
        /// <summary>
        /// Token for the pending scan-result subscription, held so that Unsubscribe can cancel it.
        /// </summary>
        private MvxSubscriptionToken msgValueToken;
        /// <summary>
        /// Product catalog used to resolve a scanned article number to a product; it is set only
        /// through the BuildCells overload.
        /// </summary>
        private List<ProductsEntity> productsEntities;

        public DmcCodeSectionViewModel(IDevicePermissions devicePermissions, IDeviceSettingsOpener deviceSettingsOpener, IUserMessages userMessages, IMvxMessenger messenger, IDmcCodeService dmcCodeService, INotificationQueue notificationQueue)
        {
            this.devicePermissions = devicePermissions;
            this.deviceSettingsOpener = deviceSettingsOpener;
            this.userMessages = userMessages;
            this.messenger = messenger;
            this.dmcCodeService = dmcCodeService;
            this.notificationQueue = notificationQueue;
            // Text source for the permission dialog strings, created once with empty namespace and
            // type identifiers.
            this.textSource = new MvxLanguageBinder(string.Empty, string.Empty);
        }

        public event EventHandler DmcSectionChangedEvent;

        public PenetrationEntity Instance { get; set; }

        public override void BuildCells()
        {
            // Only anchors get this section; for any other category the cell list is left as it
            // is.
            if (Instance.GetCategoryType() != ItemType.Anchor)
            {
                return;
            }

            var articleNumber = Attributes.GetArticleNumber();
            var batchNumber = Attributes.GetBatchNumber();
            var serialNumber = Attributes.GetSerialNumber();

            // The previous cell is removed first so that a rebuild never shows two DMC cells.
            if (dmcCodeCellViewModel != null)
            {
                Cells.Remove(dmcCodeCellViewModel);
            }

            // Each enter command can run only while its attribute is not flagged IsBackOfficeOnly
            // and canNavigate is true. The lambdas capture the attribute objects read above, so
            // they check those same objects each time they are evaluated.
            dmcCodeCellViewModel = new DmcCodeAttributesControlViewModel
            {
                ArticleNumber = articleNumber?.SelectedValue,
                ArticleNumberTitle = articleNumber?.Name,
                BatchNumber = batchNumber?.SelectedValue,
                BatchNumberTitle = batchNumber?.Name,
                SerialNumber = serialNumber?.SelectedValue,
                SerialNumberTitle = serialNumber?.Name,
                EnterBatchNumberCommand = new MvxAsyncCommand(async () =>
                {
                    await OnInstanceAttributeCellCommand(batchNumber, InstanceAttributeType.BatchNumber).ConfigureAwait(false);
                }, () => !batchNumber.IsBackOfficeOnly && canNavigate),
                EnterSerialNumberCommand = new MvxAsyncCommand(async () =>
                {
                    await OnInstanceAttributeCellCommand(serialNumber, InstanceAttributeType.SerialNumber).ConfigureAwait(false);
                }, () => !serialNumber.IsBackOfficeOnly && canNavigate),
                ScanDmcCodeCommand = new MvxAsyncCommand(ScanDmcCommandExecute)
            };

            Cells.Add(dmcCodeCellViewModel);
        }

        /// <summary>
        /// The catalog is stored before building so that a later scan result can be matched against
        /// it.
        /// </summary>
        public void BuildCells(List<ProductsEntity> productsEntities)
        {
            this.productsEntities = productsEntities;
            BuildCells();
        }

        public override void Unsubscribe()
        {
            // The base unsubscription runs first, and then the scan-result subscription is removed
            // if one was made.
            base.Unsubscribe();

            if (msgValueToken != null)
            {
                messenger.Unsubscribe<DmcCodeScannedMessage>(msgValueToken);
            }
        }

        /// <summary>
        /// Goes straight to the scanner if camera permission is already granted. Otherwise it
        /// requests permission once; if the result still has no Granted camera entry, it asks the
        /// user whether to open the app settings and does nothing more if they decline.
        /// </summary>
        private async Task ScanDmcCommandExecute()
        {
            var result = await devicePermissions.CheckPermissionStatusAsync(DevicePermission.Camera);
            if (DevicePermissionStatus.Granted == result)
            {
                await NavigateToScanPage().ConfigureAwait(false);

                return;
            }

            var requestResult = await devicePermissions.RequestPermissionsAsync(DevicePermission.Camera).ConfigureAwait(false);

            // ContainsKey guards the index lookup in case the request result has no camera entry.
            if (requestResult.ContainsKey(DevicePermission.Camera) && DevicePermissionStatus.Granted == requestResult[DevicePermission.Camera])
            {
                await NavigateToScanPage().ConfigureAwait(false);
                return;
            }

            var settingsButtonText = textSource.GetText("ButtonSettingsText");
            var notNowButtonText = textSource.GetText("ButtonNotNowText");
            var needPermissionTitle = textSource.GetText("MessageNeedPermissionTitle");
            var needCameraPermissionText = textSource.GetText("MessageNeedCameraPermissionText");

            var shouldOpenSettings = await userMessages.ShowConfirmMessageAsync(needCameraPermissionText, needPermissionTitle, settingsButtonText, notNowButtonText).ConfigureAwait(false);

            if (shouldOpenSettings)
            {
                deviceSettingsOpener.OpenApplicationSettings();
            }
        }

        /// <summary>
        /// Unsubscribe runs before the new subscription is made, so repeated scans never leave two
        /// handlers attached. The weak subscription's token is stored so that it can be cancelled
        /// later.
        /// </summary>
        private async Task NavigateToScanPage()
        {
            Unsubscribe();
            msgValueToken = messenger.Subscribe<DmcCodeScannedMessage>(OnDmcCodeScanned, MvxReference.Weak);
            await Navigator.NavigateTo<AddDmcCodePageViewModel>().ConfigureAwait(false);
        }

        private async void OnDmcCodeScanned(DmcCodeScannedMessage message)
        {
            var dmc = message.DmcCode;

            // Unsubscribing at once means each visit to the scan page handles at most one scanned
            // code, even when that code is then rejected.
            Unsubscribe();

            if (!dmcCodeService.IsDmcCodeValid(dmc))
            {
                notificationQueue.SetError(ErrorState.DmcQrCodeInvalid);
                return;
            }

            // Uniqueness is checked against the instance's project, category and Id together with
            // the article, batch and serial parts taken from the code. A duplicate stops the
            // update and reports an error.
            if (!await dmcCodeService.IsUniqueDmc(Instance.ProjectId, Instance.CategoryId, Instance.Id, dmcCodeService.GetArticleNumberFromDmc(dmc), dmcCodeService.GetBatchNumberFromDmc(dmc), dmcCodeService.GetSerialNumberFromDmc(dmc)))
            {
                notificationQueue.SetError(ErrorState.AnchorDmcIsNotUnique);
                return;
            }

            var article = dmcCodeService.GetArticleNumberFromDmc(dmc);

            // Article matching ignores case, so a scanned lower-case article still finds an
            // upper-case catalog entry.
            var product = productsEntities.FirstOrDefault(x => string.Equals(x.ArticleNumber, article, StringComparison.OrdinalIgnoreCase));

            if (product == null)
            {
                notificationQueue.SetError(ErrorState.DmcQrCodeHaveInvalidArticle);
                return;
            }

            // The product is set only after every check has passed, so a rejected code changes
            // neither the product nor any attribute.
            Instance.Product = product;
            Instance.ProductId = product.Id;

            // Attributes are looked up by these English names, ignoring case; any name without a
            // matching attribute is skipped silently.
            FindAndChangeAttribute("Article Number", dmcCodeService.GetArticleNumberFromDmc(dmc));
            FindAndChangeAttribute("Batch Number", dmcCodeService.GetBatchNumberFromDmc(dmc));
            FindAndChangeAttribute("Serial Number", dmcCodeService.GetSerialNumberFromDmc(dmc));

            // Listeners receive null event arguments and must read the instance again themselves.
            DmcSectionChangedEvent?.Invoke(this, null);
        }

        /// <summary>
        /// Resets the article number attribute to the linked product's article number, or to null
        /// when no product is linked, and marks it Updated. Batch and serial values are left
        /// unchanged.
        /// </summary>
        public void ResetDmcCode()
        {
            if (Instance.GetCategoryType() != ItemType.Anchor)
            {
                return;
            }

            var articeNumber = Attributes.GetArticleNumber();

            if (articeNumber != null)
            {
                articeNumber.SelectedValue = Instance.Product?.ArticleNumber;
                articeNumber.SyncStatus = SyncStatus.Updated;
            }
        }

        /// <summary>
        /// Sets the first attribute whose name matches, ignoring case, and flags it
        /// SyncStatus.Updated; if nothing matches, it does nothing.
        /// </summary>
        private void FindAndChangeAttribute(string attributeName, string value)
        {
            var attribute = Attributes.FirstOrDefault(x => string.Equals(x.Name, attributeName, StringComparison.OrdinalIgnoreCase));

            if (attribute != null)
            {
                attribute.SelectedValue = value;
                attribute.SyncStatus = SyncStatus.Updated;
            }
        }
    }
}
