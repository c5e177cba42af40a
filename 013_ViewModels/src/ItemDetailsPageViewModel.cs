/*
 * Backs the page that shows and edits one item (a PenetrationEntity). The item is loaded or
 * created, shared with four tab view-models (info, QR code, photo, marker), and saved back.
 * Prepare stores the navigation parameter. Initialize then runs Setup: it loads the project's
 * categories, fetches or creates the entity, sets the title, and hands the same entity and this
 * page to every tab. The tabs report edits and busy states through events, which set the change
 * flag and the shared loader. keyLock guards the loader. Saving validates, skips writing while the
 * project syncs, saves the entity and then its new images, and finally closes the page and starts
 * a sync. Error and info notifications drive QR-code dialogs, inline label errors, and reloading
 * or closing after a sync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Extensions;
using CrossCutting.Interfaces;
using Elteza.Metrics.Common;
using Models;
using Models.Extensions;
using Models.Service;
using MvvmCross.Commands;
using MvvmCross.Logging;
using Newtonsoft.Json;
using SyncMachine.Interfaces;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels;

namespace ViewModels
{
    /// <summary>
    /// Page view-model whose navigation parameter selects which item to open, or supplies the
    /// project, category, hierarchy and floor-plan placement for a new one.
    /// </summary>
    public class ItemDetailsPageViewModel : CommonViewModel<ItemDetailsViewModelNavigationParameter>
    {
        private readonly IPenetrationService penetrationService;
        private readonly IPenetrationValidationService penetrationValidationService;
        private readonly IProjectsService projectService;
        private readonly IApplyChangesValidator applyChangesValidator;
        private readonly IQrCodeService qrCodeService;
        private readonly ISettingsStorageService settingsStorageService;
        private readonly IHierarchyService hierarchyService;
        private readonly IUserDataService userDataService;
        private readonly IFileService fileService;
        private readonly IMetrics metrics;
        /// <summary>
        /// Guards IsLoaderVisible. It is changed from the save paths, which run partly inside
        /// Task.Run, and from tab busy events.
        /// </summary>
        private readonly object keyLock = new object();
        /// <summary>
        /// Starts from the service's IsItemChanged result in FillPenetration and becomes true on
        /// any tab's ItemChangedEvent. It decides whether saving writes anything and whether Back
        /// asks for confirmation.
        /// </summary>
        private bool isItemChanged;
        /// <summary>
        /// True only when GetOrCreatePenetration returned an entity. Setup uses it to decide
        /// whether the draft overlay stays up.
        /// </summary>
        private bool isItemFilled;
        private ItemDetailsTypeTab currentTab;
        private string title;
        private PenetrationEntity penetrationEntity;
        private IItemDetailsMarkerViewModel markerViewModel;
        /// <summary>
        /// Set true at the start of Setup. While it is true, IsSaveEnabled is false, and a
        /// SyncFinished notification reruns Setup instead of refreshing.
        /// </summary>
        private bool isDraftVisible;
        private IMvxAsyncCommand backButtonCommand;
        private ItemDetailsViewModelNavigationParameter navigationParameter;

        public ItemDetailsPageViewModel(IProjectsService projectService,
            IPenetrationService penetrationService,
            IPenetrationValidationService penetrationValidationService,
            IApplyChangesValidator applyChangesValidator,
            IQrCodeService qrCodeService,
            ISettingsStorageService settingsStorageService,
            IItemDetailsQrCodeViewModel itemDetailsQrCodeViewModel,
            IItemDetailsInfoViewModel itemDetailsInfoViewModel,
            IItemDetailsPhotoViewModel itemDetailsPhotoViewModel,
            IItemDetailsMarkerViewModel itemDetailsMarkerViewModel,
            ICommonServiceAgregator commonServiceAgregator,
            IHierarchyService hierarchyService,
            IUserDataService userDataService,
            IFileService fileService,
            IMetrics metrics)
            : base(commonServiceAgregator)
        {
            this.penetrationService = penetrationService;
            this.penetrationValidationService = penetrationValidationService;
            this.projectService = projectService;
            this.applyChangesValidator = applyChangesValidator;
            this.qrCodeService = qrCodeService;
            this.settingsStorageService = settingsStorageService;

            ItemDetailsQrCodeViewModel = itemDetailsQrCodeViewModel;
            ItemDetailsInfoViewModel = itemDetailsInfoViewModel;
            ItemDetailsPhotoViewModel = itemDetailsPhotoViewModel;
            ItemDetailsMarkerViewModel = itemDetailsMarkerViewModel;
            this.hierarchyService = hierarchyService;
            this.userDataService = userDataService;
            this.fileService = fileService;
            this.metrics = metrics;
            // A category change on the info tab must reach the marker tab and trigger a
            // revalidation of the QR code against the new category.
            ItemDetailsInfoViewModel.CategoryChangedEvent += OnCategoryChanged;

            ChangeTabCommand = new MvxCommand<ItemDetailsTypeTab>(ChangeTabCommandExecute);
            // CanExecute reads IsSaveEnabled. The command only learns of a change when
            // RaiseCanExecuteChanged is called, as Setup does after clearing the draft.
            SaveCommand = new MvxAsyncCommand(SaveCommandExecute, () => IsSaveEnabled);
            BackButtonCommand = new MvxAsyncCommand(BackButtonCommandExecute);

            // Info, photo and marker busy events all go to the one handler that toggles the shared
            // loader. The QR tab is wired only for change notifications.
            ItemDetailsInfoViewModel.IsViewModelBusyEvent += IsViewModelBusyEvent;
            ItemDetailsPhotoViewModel.IsViewModelBusyEvent += IsViewModelBusyEvent;
            ItemDetailsMarkerViewModel.IsViewModelBusyEvent += IsViewModelBusyEvent;
            // An edit reported by any of the four tabs marks the item as changed, so saving will
            // write it and Back will ask before leaving.
            ItemDetailsInfoViewModel.ItemChangedEvent += ItemChangedEventHandler;
            ItemDetailsPhotoViewModel.ItemChangedEvent += ItemChangedEventHandler;
            ItemDetailsMarkerViewModel.ItemChangedEvent += ItemChangedEventHandler;
            ItemDetailsQrCodeViewModel.ItemChangedEvent += ItemChangedEventHandler;
        }
        public ItemDetailsTypeTab CurrentTab
        {
            get { return currentTab; }
            // IsFloatingButtonVisible is computed from the current tab, so a tab switch must raise
            // it as well.
            set
            {
                if (currentTab == value)
                {
                    return;
                }

                currentTab = value;

                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged(() => CurrentTab);
            }
        }
        public IMvxCommand ChangeTabCommand { get; }
        public IMvxAsyncCommand SaveCommand { get; }
        public string Title
        {
            get { return title; }
            set
            {
                // Ordinal comparison, so a title that differs only by case or culture still raises
                // a change.
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }
        public PenetrationEntity Penetration
        {
            get { return penetrationEntity; }
            set
            {
                if (Equals(penetrationEntity, value))
                {
                    return;
                }

                penetrationEntity = value;
                RaisePropertyChanged(() => Penetration);
            }
        }
        public IItemDetailsInfoViewModel ItemDetailsInfoViewModel { get; }
        public IItemDetailsQrCodeViewModel ItemDetailsQrCodeViewModel { get; }
        public IItemDetailsPhotoViewModel ItemDetailsPhotoViewModel { get; }
        public IItemDetailsMarkerViewModel ItemDetailsMarkerViewModel
        {
            get { return markerViewModel; }
            // Also raises IsFloatingButtonVisible, because on the Marker tab visibility comes from
            // this view-model's IsAbleToAddFloorPlan.
            private set
            {
                if (Equals(markerViewModel, value))
                {
                    return;
                }

                markerViewModel = value;

                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged(() => ItemDetailsMarkerViewModel);
            }
        }
        public bool IsDraftVisible
        {
            get { return isDraftVisible; }
            set
            {
                if (isDraftVisible == value)
                {
                    return;
                }

                isDraftVisible = value;

                // IsSaveEnabled has no backing field, so its change is announced whenever one of
                // its inputs changes here.
                RaisePropertyChanged(() => IsSaveEnabled);
                RaisePropertyChanged(() => IsDraftVisible);
            }
        }
        public bool IsSaveEnabled
        {
            // Saving is allowed only when the item is neither still loading as a draft nor behind
            // the loader.
            get { return !IsDraftVisible && !IsLoaderVisible; }
        }
        public IMvxAsyncCommand BackButtonCommand
        {
            get { return backButtonCommand; }
            set
            {
                if (Equals(backButtonCommand, value))
                {
                    return;
                }

                backButtonCommand = value;
                RaisePropertyChanged(() => BackButtonCommand);
            }
        }
        protected override bool IsFloatingButtonVisible
        {
            get { return CheckIsFloatingButtonVisible(); }
        }
        private ItemDetailsViewModelNavigationParameter NavigationParameter
        {
            get { return navigationParameter; }
            set
            {
                if (Equals(navigationParameter, value))
                {
                    return;
                }

                navigationParameter = value;
                RaisePropertyChanged(() => NavigationParameter);
            }
        }
        /// <summary>
        /// Event handlers must return void, hence async void. The marker category is updated
        /// synchronously before the QR code is revalidated off the captured context.
        /// </summary>
        private async void OnCategoryChanged(object sender, long categoryId)
        {
            ItemDetailsMarkerViewModel.ChangeCategory(categoryId);
            await ItemDetailsQrCodeViewModel.ValidateQrCodeAndSetErrorsIfNeed().ConfigureAwait(continueOnCapturedContext: false);
        }
        /// <summary>
        /// Runs before Initialize. A negative CategoryId means no category: for example, -1 gives
        /// ItemType.NotSet, while any value of zero or above is mapped through CategoryToType.
        /// </summary>
        public override void Prepare(ItemDetailsViewModelNavigationParameter navPar)
        {
            NavigationParameter = navPar;
            ItemDetailsInfoViewModel.ItemType = navPar.CategoryId < 0 ? ItemType.NotSet : PenetrationExtensions.CategoryToType(navPar.CategoryId);
        }
        public override async Task Initialize()
        {
            await base.Initialize();

            await Setup().ConfigureAwait(false);

            // PenetrationId 0 marks a new item. A new item with take-photo-by-default enabled
            // opens on the Photo tab and launches the camera at once. Every other case opens on
            // Info.
            if (NavigationParameter.PenetrationId == 0 && userDataService.IsTakePhotoByDefaultEnabled())
            {
                CurrentTab = ItemDetailsTypeTab.Photo;
                await ItemDetailsPhotoViewModel.AddCameraImageCommand.ExecuteAsync(null).ConfigureAwait(false);
            }
            else
            {
                CurrentTab = ItemDetailsTypeTab.Info;
            }
        }
        /// <summary>
        /// Shows the loader and saves without closing the page. If the save succeeds, it asks the
        /// service for copyCount copies of the saved item, identified by its Id and LocalUniqueId,
        /// and then closes and syncs. The loader is hidden at the end whether or not saving passed.
        /// </summary>
        public async Task SaveItemAndCreateCopies(int copyCount)
        {
            // The loader is bound to the UI, so it is set on the main thread, inside the same lock
            // the busy events use.
            await InvokeOnMainThreadAsync(() =>
                        {
                            lock (keyLock)
                            {
                                IsLoaderVisible = true;
                            }
                        });

            await Task.Run(
                    async () =>
                    {
                        // isClosePage is false so the page stays open until the copies exist.
                        // CloseViewAndStartSync then closes it.
                        if (await SaveCommandExecuteInternal(isClosePage: false).ConfigureAwait(false))
                        {
                            await penetrationService.CopyPenetration(Penetration.Id.Value, Penetration.LocalUniqueId, copyCount).ConfigureAwait(false);
                            await CloseViewAndStartSync().ConfigureAwait(false);
                        }
                    });

            await InvokeOnMainThreadAsync(() =>
            {
                lock (keyLock)
                {
                    IsLoaderVisible = false;
                }
            });
        }
        /// <summary>
        /// The info, marker and photo tabs unsubscribe before the base close runs.
        /// </summary>
        public override Task<bool> Close()
        {
            ItemDetailsInfoViewModel.Unsubscribe();
            ItemDetailsMarkerViewModel.Unsubscribe();
            ItemDetailsPhotoViewModel.Unsubscribe();

            return base.Close();
        }
        public Task<bool> IsSyncInProgress()
        {
            // Uses the project of the loaded entity rather than the navigation parameter's
            // ProjectId.
            return applyChangesValidator.IsProjectSyncing(Penetration.ProjectId);
        }
        /// <summary>
        /// The order matters. Categories are needed both by GetOrCreatePenetration and by the info
        /// tab. Title is set before SetupTabs because the marker tab receives it. The draft is
        /// cleared only if an entity was found; otherwise save stays disabled until a later
        /// SyncFinished reruns this method.
        /// </summary>
        private async Task Setup()
        {
            IsDraftVisible = true;

            // Returned sorted by CategoryId.
            var subProjectEntities = await GetCategories().ConfigureAwait(false);

            await FillPenetration(subProjectEntities).ConfigureAwait(false);
            // Penetration is non-null after FillPenetration, so a loaded item always shows its
            // label, while a new one shows the localized new-item header.
            Title = NavigationParameter.PenetrationId == 0 ? TextSource.GetText("NewItemHeader") : Penetration?.PenetrationLabel;

            await SetupTabs(subProjectEntities).ConfigureAwait(false);

            IsDraftVisible = !isItemFilled;
            SaveCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Keeps both the entity and the changed flag from the service. When the service returns no
        /// entity, an empty one is put in place so the tabs still get an object. A new item opened
        /// from a floor plan also gets its plan and coordinates.
        /// </summary>
        private async Task FillPenetration(List<SubProjectEntity> subProjectEntities)
        {
            PenetraionWithHandleChanges penetraionWithHandleChanges = await penetrationService.GetOrCreatePenetration(NavigationParameter.PenetrationId,
                                                                        NavigationParameter.PenetrationLocalId,
                                                                        NavigationParameter.ProjectId,
                                                                        NavigationParameter.CategoryId,
                                                                        NavigationParameter.HierarchyId,
                                                                        NavigationParameter.HierarchyLocalId,
                                                                        subProjectEntities).ConfigureAwait(false);
            Penetration = penetraionWithHandleChanges.Penetration;
            isItemChanged = penetraionWithHandleChanges.IsItemChanged;
            // Evaluated before the placeholder is created. Otherwise an item that was not found
            // would look filled.
            isItemFilled = Penetration != null;

            if (!isItemFilled)
            {
                Penetration = new PenetrationEntity();
            }

            Log.Info($"Opened item id= {Penetration?.Id}");

            // When a floor plan is given, its id and coordinates overwrite the entity's values,
            // including those of an item loaded from storage.
            if (NavigationParameter.FloorPlanId != null)
            {
                Penetration.FloorPlanEntityId = NavigationParameter.FloorPlanId;
                Penetration.Coordinates = NavigationParameter.Coordinates;
            }
        }
        private async Task SetupTabs(List<SubProjectEntity> subProjectEntities)
        {
            // Every tab receives the same Penetration instance and this page. The info and marker
            // setups are awaited, while the photo and QR setups are synchronous; marker also gets
            // the title, hierarchy and rotation.
            await ItemDetailsInfoViewModel.Setup(Penetration, subProjectEntities, this).ConfigureAwait(false);
            ItemDetailsPhotoViewModel.Setup(Penetration, this);
            ItemDetailsQrCodeViewModel.Setup(Penetration, this);
            await ItemDetailsMarkerViewModel.Setup(Penetration, Title, NavigationParameter.HierarchyId, this, NavigationParameter.Rotation).ConfigureAwait(false);
        }
        private void ChangeTabCommandExecute(ItemDetailsTypeTab tab)
        {
            CurrentTab = tab;
        }
        /// <summary>
        /// The check and the set happen under one lock. A second tap while a save runs, or while
        /// the QR tab is busy, therefore returns without starting another save. The work runs on
        /// the thread pool, and the loader is cleared afterwards whatever the result.
        /// </summary>
        private async Task SaveCommandExecute()
        {
            lock (keyLock)
            {
                if (IsLoaderVisible || ItemDetailsQrCodeViewModel.IsBusy)
                {
                    return;
                }

                IsLoaderVisible = true;
            }

            await Task.Run(async () => await SaveCommandExecuteInternal());

            lock (keyLock)
            {
                IsLoaderVisible = false;
            }
        }
        /// <summary>
        /// Validate comes first, then the sync check, then the entity save and image save (only
        /// when isItemChanged), then closing when isClosePage is true. It returns true only if
        /// validation passed, no sync was running and both saves succeeded or were skipped. For
        /// example: valid, no sync, unchanged item → both flags stay true, the result is true and
        /// the page closes without writing. With a sync running it returns false and the page
        /// stays.
        /// </summary>
        private async Task<bool> SaveCommandExecuteInternal(bool isClosePage = true)
        {
            var watch = new Stopwatch();
            watch.Start();

            var itemType = string.Empty;
            bool executedSaving = false;
            bool syncInProgress = false;

            // Validate can close the page itself when the item's category is gone.
            var passedValidation = await Validate().ConfigureAwait(false);

            var savedItemSuccessfully = true;
            var savedImageSuccessfully = true;

            if (passedValidation)
            {
                syncInProgress = await IsSyncInProgress().ConfigureAwait(false);

                if (!syncInProgress)
                {
                    if (isItemChanged)
                    {
                        var penetration = await SavePenetration().ConfigureAwait(false);

                        if (penetration != null)
                        {
                            // Images are saved only after the entity save returned an entity, and
                            // they are saved against that returned instance.
                            savedImageSuccessfully = await SavePenetrationImage(penetration).ConfigureAwait(false);
                        }
                        else
                        {
                            // A null result from SavePenetration means it already logged and
                            // posted an error. Only the outcome is recorded here.
                            savedItemSuccessfully = false;
                        }
                    }

                    executedSaving = savedItemSuccessfully && savedImageSuccessfully;

                    if (executedSaving && isClosePage)
                    {
                        await CloseViewAndStartSync().ConfigureAwait(false);
                    }
                }
            }

            watch.Stop();

            // One event per attempt, carrying every decision flag. The elapsed time spans
            // validation through closing and syncing.
            metrics.TrackEvent("Finished Saving Item",
                            new Dictionary<string, string>()
                            {
                            { "Item Type", itemType },
                            { "Passed Validation", passedValidation.ToString() },
                            { "Item Changed", isItemChanged.ToString() },
                            { "Skipped Saving Item due to Sync in Progress", syncInProgress.ToString() },
                            { "Saved Item", executedSaving.ToString() },
                            { "Saved Item Successfully", savedItemSuccessfully.ToString() },
                            { "Saved Item Image Successfully", savedImageSuccessfully.ToString() },
                            { "Time Elapsed in milliseconds", watch.ElapsedMilliseconds.ToString() }
                            });

            return executedSaving;
        }
        /// <summary>
        /// Returns the saved entity, or null when SaveAsync throws. Both catch branches record the
        /// error, log it and post PenetrationChanges; they differ only in the log text. The finally
        /// block reports timing and outcome on both paths.
        /// </summary>
        private async Task<PenetrationEntity> SavePenetration()
        {
            var savingItemWatch = new Stopwatch();
            savingItemWatch.Start();
            metrics.TrackEvent("Started Saving Item Step: Saving Item", null);

            PenetrationEntity penetration = null;
            var savedItemSuccessfully = true;

            try
            {
                penetration = await penetrationService.SaveAsync(Penetration).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (ArgumentNullException e)
            {
                savedItemSuccessfully = false;
                metrics.TrackError("Error Saving Penetration", null, e);
                Log.ErrorException("ItemDetailsPageViewModel Penetration or PenetrationAttributes is null", e);
                notificationQueue.SetError(ErrorState.PenetrationChanges);
            }
            catch (Exception x)
            {
                savedItemSuccessfully = false;
                metrics.TrackError("Error Saving Penetration", null, x);
                Log.ErrorException($"ItemDetailsPageViewModel: Error while attempting to save penetration. ", x);
                notificationQueue.SetError(ErrorState.PenetrationChanges);
            }
            finally
            {
                savingItemWatch.Stop();
                metrics.TrackEvent("Finished Saving Item Step: Saving Item",
                new Dictionary<string, string>()
                {
                            { "Time Elapsed in milliseconds", savingItemWatch.ElapsedMilliseconds.ToString() },
                            { "Saved Item Image Successfully", savedItemSuccessfully.ToString() }
                });
            }

            return penetration;
        }
        /// <summary>
        /// Saves the photo tab's NewImages for the saved entity and returns false on any exception.
        /// An IOException posts NotEnoughSpace; every other exception posts PenetrationChanges.
        /// Timing is reported in finally either way.
        /// </summary>
        private async Task<bool> SavePenetrationImage(PenetrationEntity penetration)
        {
            var savingImageWatch = new Stopwatch();
            savingImageWatch.Start();

            metrics.TrackEvent("Started Saving Item Step: Saving Image", null);

            var savedImageSuccessfully = true;

            try
            {
                await penetrationService.SaveImagesAsync(ItemDetailsPhotoViewModel.NewImages, 
                                                         penetration).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (System.IO.IOException e)
            {
                savedImageSuccessfully = false;

                metrics.TrackError("Error Saving Penetration Image", null, e);

                Log.ErrorException("ItemDetailsPageViewModel Possible problem with disk spaсe during saving an instance", e);
                notificationQueue.SetError(ErrorState.NotEnoughSpace);

            }
            catch (Exception x)
            {
                savedImageSuccessfully = false;

                metrics.TrackError("Error Saving Penetration Image", null, x);

                Log.ErrorException($"ItemDetailsPageViewModel: Error while attempting to save image from penetration", x);
                notificationQueue.SetError(ErrorState.PenetrationChanges);
            }
            finally 
            {
                savingImageWatch.Stop();
                metrics.TrackEvent("Finished Saving Item Step: Saving Image",
                new Dictionary<string, string>()
                {
                            { "Time Elapsed in milliseconds", savingImageWatch.ElapsedMilliseconds.ToString() },
                            { "Saved Item Image Successfully", savedImageSuccessfully.ToString() }
                });
            }

            return savedImageSuccessfully;
        }
        /// <summary>
        /// Overrides the base error handler. Label errors and one QR-code error are shown inline on
        /// their tabs. Mixed-item QR conflicts and hierarchy or floor-plan problems become dialogs.
        /// Anything else falls through to the base.
        /// </summary>
        protected override async void OnError(object sender, ErrorEventArgs errorEventArgs)
        {
            var error = errorEventArgs.Error;

            switch (error)
            {
                case ErrorState.InvalidItemLabel:
                case ErrorState.PenetrationLabelIsNotUnique:
                    {
                        // The text key is the enum name. For example,
                        // ErrorState.PenetrationLabelIsNotUnique looks up
                        // "PenetrationLabelIsNotUnique".
                        ItemDetailsInfoViewModel.ErrorItemLabel = TextSource.GetText(errorEventArgs.Error.ToString());
                        ItemDetailsInfoViewModel.IsItemLabelInValid = true;
                        break;
                    }
                case ErrorState.NotEltezaQrCode:
                    {
                        ItemDetailsQrCodeViewModel.QrCodeError = TextSource.GetText("QrCodeErrorLength");
                        ItemDetailsQrCodeViewModel.IsQrCodeError = true;
                        break;
                    }
                case ErrorState.QrCodeMixedPenetration:
                    {
                        await ShowConfirmAddMixedDialog(errorEventArgs);
                        break;
                    }
                case ErrorState.QrCodeDeleteFromMixedPenetration:
                    {
                        await ShowQrCodeDeleteFromMixedPenetrationDialog(errorEventArgs);
                        break;
                    }
                case ErrorState.QrCodeHierarchyError:
                    {
                        ShowQrCodeHierarchyErrorDialog();
                        break;
                    }
                case ErrorState.UnassignedFloorplan:
                    {
                        await userMessages.ShowAlertMessageAsync(TextSource.GetText("UnassignedFloorplanText"), TextSource.GetText("UnassignedFloorplanHeader"), TextSource.GetText("OkText"));

                        break;
                    }
                default:
                    base.OnError(sender, errorEventArgs);
                    break;
            }
        }
        /// <summary>
        /// Only ProjectsInfoEventArgs are handled here. The base handler runs afterwards in every
        /// case except when the hierarchy vanished after a sync, where the page closes and returns
        /// early.
        /// </summary>
        protected override async void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            if (infoEventArgs is ProjectsInfoEventArgs projectsInfoEventArgs)
            {
                switch (infoEventArgs.Info)
                {
                    case InfoState.SyncFinished:
                        {
                            // If a sync removed the hierarchy the item belongs to, the page waits
                            // 100 ms and closes.
                            if (!await IsHierarchyExist().ConfigureAwait(false))
                            {
                                await Task.Delay(100);
                                await Close().ConfigureAwait(false);

                                return;
                            }

                            // A visible draft means the first load found no item, so the whole
                            // Setup is retried instead of refreshing the data.
                            if (IsDraftVisible)
                            {
                                await Setup().ConfigureAwait(false);
                                break;
                            }

                            // Otherwise the existing item is refreshed on the thread pool.
                            await Task.Run(async () => await UpdateCurrentPage(projectsInfoEventArgs));

                            break;
                        }
                    case InfoState.SubProjectUnassigned:
                    case InfoState.SubProjectDeactivated:
                        {
                            // Only notifications for this page's project matter. The page closes
                            // if the item's category is no longer among the project's categories.
                            if (NavigationParameter.ProjectId != projectsInfoEventArgs.ProjectId)
                            {
                                break;
                            }

                            await CheckSubProjectForUnassigned().ConfigureAwait(false);
                            break;
                        }
                    case InfoState.ImagesDownloadSuccess:
                        {
                            if (NavigationParameter.ProjectId == projectsInfoEventArgs.ProjectId)
                            {
                                await OnImagesDownloadFinished().ConfigureAwait(false);
                            }

                            break;
                        }
                }
            }

            base.OnInfo(sender, infoEventArgs);
        }
        private async Task<bool> IsHierarchyExist()
        {
            // HierarchyId 0 means the page was not opened under a hierarchy, which counts as
            // existing without asking the service.
            return NavigationParameter.HierarchyId == 0 || await hierarchyService.IsHierarchyExist(NavigationParameter.HierarchyId, NavigationParameter.HierarchyLocalId).ConfigureAwait(false);
        }
        /// <summary>
        /// Only QrCodeValidationErrorEventArgs carry the other item's name used in the text.
        /// Confirming lets the service update the entity for the mixed QR code and refreshes the
        /// label, title and marker. Cancelling restores the QR field to the entity's stored code.
        /// </summary>
        private async Task ShowConfirmAddMixedDialog(ErrorEventArgs errorEventArgs)
        {
            if (errorEventArgs is QrCodeValidationErrorEventArgs qrCodeValidationErrorEventArgs)
            {
                var assignText = TextSource.GetText("AssignText");
                var cancelText = TextSource.GetText("ButtonCancelText");
                var title = TextSource.GetText("QrCodeConfirmAddMixedTitle");
                var text = string.Format(TextSource.GetText("QrCodeConfirmAddMixedText"), qrCodeValidationErrorEventArgs.PenetrationName);

                var isConfirm = await userMessages.ShowConfirmMessageAsync(text, title, assignText, cancelText);

                if (isConfirm)
                {
                    Penetration = await penetrationService.UpdatePenetrationForMixed(Penetration, ItemDetailsQrCodeViewModel.QrCode);

                    await QrCodeChanged();
                }
                else
                {
                    ItemDetailsQrCodeViewModel.QrCode = Penetration.QrCode;
                }
            }
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: the category still exists (otherwise
        /// the page closes), the QR code passes the mixed check, the entity passes validation,
        /// hierarchies are restored, and the attribute and additional-product collections are
        /// present. The last two checks post PenetrationChanges themselves.
        /// </summary>
        private async Task<bool> Validate()
        {
            if (await IsCategoryNotExist().ConfigureAwait(false))
            {
                await Close().ConfigureAwait(false);
                return false;
            }

            if (!await qrCodeService.ValidateQrCodeForMixed(Penetration, ItemDetailsQrCodeViewModel.QrCode))
            {
                return false;
            }

            // Copied into the entity only after the mixed check passes, so a rejected code leaves
            // the stored code untouched.
            Penetration.QrCode = ItemDetailsQrCodeViewModel.QrCode;

            if (!await penetrationValidationService.Validate(Penetration).ConfigureAwait(false))
            {
                return false;
            }

            if (!await RestoreHierarchies().ConfigureAwait(false))
            {
                notificationQueue.SetError(ErrorState.PenetrationChanges);
                return false;
            }

            if (Penetration.PenetrationAttributes == null || Penetration.PenetrationAdditionalProducts == null)
            {
                notificationQueue.SetError(ErrorState.PenetrationChanges);
                return false;
            }

            return true;
        }
        private async Task<bool> RestoreHierarchies()
        {
            // The service is called only when the page was opened under a hierarchy and the entity
            // has no level-one id. Short-circuiting returns true in every other case.
            if ((NavigationParameter.HierarchyId != 0 && !Penetration.HierarchyLevelOneId.HasValue) &&
                (!await penetrationService.RestoreHierarchies(Penetration, NavigationParameter.HierarchyId, NavigationParameter.HierarchyLocalId).ConfigureAwait(false)))
            {
                return false;
            }

            return true;
        }
        private async Task ShowQrCodeDeleteFromMixedPenetrationDialog(ErrorEventArgs errorEventArgs)
        {
            if (errorEventArgs is QrCodeValidationErrorEventArgs qrCodeValidationErrorEventArgs)
            {
                var removeText = TextSource.GetText("RemoveButtonText");
                var cancelText = TextSource.GetText("ButtonCancelText");
                var title = TextSource.GetText("QrCodeDeleteFromMixedTitle");
                var text = string.Format(TextSource.GetText("QrCodeDeleteFromMixedText"), qrCodeValidationErrorEventArgs.PenetrationName);

                var isConfirm = await userMessages.ShowConfirmMessageAsync(text, title, removeText, cancelText);

                if (isConfirm)
                {
                    Penetration = await penetrationService.DeletePenetrationFromMixed(Penetration, ItemDetailsQrCodeViewModel.QrCode);

                    await QrCodeChanged();
                }
                else
                {
                    ItemDetailsQrCodeViewModel.QrCode = Penetration.QrCode;
                }
            }
        }
        /// <summary>
        /// Assigning an empty label first makes the real assignment a change from empty, even when
        /// the info tab already holds the same text.
        /// </summary>
        private void SetInfoItemLabel(PenetrationEntity penetration)
        {
            string itemLabel = penetration.PenetrationLabel;
            ItemDetailsInfoViewModel.ItemLabel = string.Empty;
            ItemDetailsInfoViewModel.ItemLabel = itemLabel;
        }
        private void ShowQrCodeHierarchyErrorDialog()
        {
            var okText = TextSource.GetText("OkText");
            var title = TextSource.GetText("QrCodeHierarchyErrorTitle");
            var text = TextSource.GetText("QrCodeHierarchyErrorText");

            // The alert is not awaited, so the QR field is reverted while the alert is still open.
            userMessages.ShowAlertMessageAsync(text, title, okText);

            ItemDetailsQrCodeViewModel.QrCode = Penetration.QrCode;
        }
        /// <summary>
        /// Acts only on name-info events for the entity's project. A saved item (with an Id) is
        /// reloaded from the service, and the page closes if the reload returns null. An unsaved
        /// item only needs to still exist. On any exception the page logs the serialized entity,
        /// closes and posts PenetrationChanges. The finally block always clears the busy state.
        /// </summary>
        private async Task UpdateCurrentPage(ProjectsInfoEventArgs infoEventArgs)
        {
            try
            {
                if (infoEventArgs is ProjectsNameInfoEventArgs projectsNameInfoEventArgs && projectsNameInfoEventArgs.ProjectId == Penetration.ProjectId)
                {
                    IsViewModelBusyEvent(this, true);

                    if (Penetration.Id != null)
                    {
                        Penetration = await penetrationService.UpdatePenetrationData(Penetration).ConfigureAwait(false);

                        if (Penetration == null)
                        {
                            await Close().ConfigureAwait(false);
                            return;
                        }

                        await RestoreHierarchies().ConfigureAwait(false);

                        // After a reload, the photo tab is given the refreshed image list.
                        ItemDetailsPhotoViewModel.UpdateImagesAfterProjectSynced(Penetration.PenetrationImages);
                    }
                    else
                    {
                        if (!await penetrationService.IsPenetrationExist(Penetration).ConfigureAwait(false))
                        {
                            await Close().ConfigureAwait(false);
                            return;
                        }

                        await RestoreHierarchies().ConfigureAwait(false);
                    }
                }
            }
            catch (Exception x)
            {
                Log.ErrorException("ItemDetailsPageViewModel UpdateCurrentPage Unhanlded exception", x);

                if (Penetration != null)
                {
                    Log.Error("Penetration " + JsonConvert.SerializeObject(Penetration));
                }

                await Close().ConfigureAwait(false);

                notificationQueue.SetError(ErrorState.PenetrationChanges);
            }
            finally
            {
                IsViewModelBusyEvent(this, false);
            }
        }
        private async Task CheckSubProjectForUnassigned()
        {
            if (await IsCategoryNotExist().ConfigureAwait(false))
            {
                await Close().ConfigureAwait(false);
            }
        }
        /// <summary>
        /// True when there is no entity, or when none of the project's categories matches its
        /// CategoryId. An empty category list therefore counts as missing. For example, categories
        /// [3, 5] and item category 4 give true.
        /// </summary>
        private async Task<bool> IsCategoryNotExist()
        {
            var subProjectEntities = await GetCategories().ConfigureAwait(false);

            return Penetration == null || subProjectEntities.All(x => x.CategoryId != Penetration.CategoryId);
        }
        /// <summary>
        /// Serves both as the tabs' busy handler and as a direct call. It sets the loader and
        /// re-announces IsSaveEnabled under the shared lock.
        /// </summary>
        private void IsViewModelBusyEvent(object sender, bool isBusy)
        {
            lock (keyLock)
            {
                IsLoaderVisible = isBusy;
                RaisePropertyChanged(() => IsSaveEnabled);
            }
        }
        /// <summary>
        /// After a mixed-item merge or removal, the entity may carry a new label, so the info
        /// label, the title and the marker tab are refreshed.
        /// </summary>
        private async Task QrCodeChanged()
        {
            SetInfoItemLabel(Penetration);
            Title = NavigationParameter.PenetrationId == 0 ? TextSource.GetText("NewItemHeader") : Penetration.PenetrationLabel;
            await ItemDetailsMarkerViewModel.Reset().ConfigureAwait(false);
        }
        /// <summary>
        /// QR and Photo tabs always show the button. Marker shows it only when a floor plan can be
        /// added. Info and any other tab hide it.
        /// </summary>
        private bool CheckIsFloatingButtonVisible()
        {
            bool isVisible = false;

            switch (CurrentTab)
            {
                case ItemDetailsTypeTab.QrCode:
                case ItemDetailsTypeTab.Photo:
                    isVisible = true;
                    break;
                case ItemDetailsTypeTab.Marker:
                    isVisible = ItemDetailsMarkerViewModel.IsAbleToAddFloorPlan;
                    break;
            }

            return isVisible;
        }
        private async Task<List<SubProjectEntity>> GetCategories()
        {
            var subProjects = await projectService.GetProjectCategoriesAsync(NavigationParameter.ProjectId).ConfigureAwait(false);

            // Sorted by CategoryId so every caller sees categories in the same order.
            return subProjects.OrderBy(sp => sp.CategoryId).ToList();
        }
        /// <summary>
        /// The flag only ever moves from false to true; nothing in this class clears it.
        /// </summary>
        private void ItemChangedEventHandler(object sender, EventArgs e)
        {
            if (!isItemChanged)
            {
                isItemChanged = true;
            }
        }
        /// <summary>
        /// An unchanged item leaves at once. A changed one asks for confirmation and stays on
        /// cancel. Both leaving paths delete temporary files before closing.
        /// </summary>
        private async Task BackButtonCommandExecute()
        {
            if (isItemChanged == false)
            {
                await CloseAndCleanTempData().ConfigureAwait(false);
            }
            else
            {
                var isConfirm = await userMessages.ShowConfirmMessageAsync(TextSource.GetText("LeaveConfirmationText"),
                                                                           TextSource.GetText("LeaveConfirmationTitle"),
                                                                           TextSource.GetText("ButtonLeaveText"),
                                                                           TextSource.GetText("ButtonCancelText"));
                if (isConfirm)
                {
                    await CloseAndCleanTempData().ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Closes first, then starts a sync for the entity's project, but only when online.
        /// </summary>
        private async Task CloseViewAndStartSync()
        {
            await CloseAndCleanTempData().ConfigureAwait(continueOnCapturedContext: false);

            if (connection.IsOnline)
            {
                await projectService.SynchronizeProjectAsync(Penetration.ProjectId).ConfigureAwait(false);
            }
        }
        private async Task CloseAndCleanTempData()
        {
            // Temporary files are removed before the page closes.
            fileService.DeleteTempFiles();
            await Close().ConfigureAwait(false);
        }
        /// <summary>
        /// Brackets the update with the busy state. For a saved item, images downloaded by the
        /// service fill in the local Path of matching images (by Id) whose Path is still empty.
        /// Images that already have a path, or that are not in the entity's list, are left alone.
        /// </summary>
        private async Task OnImagesDownloadFinished()
        {
            IsViewModelBusyEvent(this, true);

            if (Penetration != null)
            {
                if (Penetration.Id != null)
                {
                    var imagesInfo = await penetrationService.GetImagesByPenetrationIdAsync(Penetration.Id.Value).ConfigureAwait(false);

                    foreach (var image in imagesInfo)
                    {
                        // A null PenetrationImages list yields null here, so that downloaded image
                        // is skipped.
                        var penetrationImageEntity = Penetration.PenetrationImages?. FirstOrDefault(x => x.Id == image.Id);

                        if (penetrationImageEntity != null && string.IsNullOrEmpty(penetrationImageEntity.Path))
                        {
                            penetrationImageEntity.Path = image.Path;
                        }
                    }

                    // The photo tab gets the updated list even if no path changed.
                    ItemDetailsPhotoViewModel.UpdateImagesAfterProjectSynced(Penetration.PenetrationImages);
                }
            }

            IsViewModelBusyEvent(this, false);
        }
    }
}
