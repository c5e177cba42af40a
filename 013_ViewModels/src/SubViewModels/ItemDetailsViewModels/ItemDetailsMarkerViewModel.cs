/*
 * Backs the marker section of an item-details page. It keeps a PenetrationEntity's marker
 * coordinates and floor-plan id in step with a floor-plan sub-view-model, and it works out which
 * buttons and which error message to show. Setup subscribes to floor-plan-changed messages, stores
 * the entity, page view-model and title, awaits the floor-plan view-model's setup and then derives
 * the view state. Commands either open the floor-plan chooser page or remove the marker. The
 * chosen plan comes back as a messenger message and a placed marker through SelectedMarkerAdded,
 * and each change to the entity raises ItemChangedEvent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Models.Helpers;
using Models.Messages;
using Models.Service;
using MvvmCross.Binding;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using ViewModels.NavigationParameters;
using Localization;
using ViewModels.SubViewModelsInterfaces;
using ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    /// <summary>
    /// Exposes marker state and commands to the view, while the floor-plan view-model owns the
    /// plans, the selection and the marker itself.
    /// </summary>
    public class ItemDetailsMarkerViewModel : MvxViewModel, IItemDetailsMarkerViewModel, ICommonItemDetailsSubview
    {
        #region Fields

        private readonly IUserMessages userMessages;
        private readonly IMvxMessenger messenger;

        /// <summary>
        /// Hides the base class's text source with this local binder, and every localized text in
        /// this class is read through it.
        /// </summary>
        private new readonly IMvxLanguageBinder textSource = new MvxLanguageBinder(string.Empty, string.Empty);

        /// <summary>
        /// Stored by Setup and passed on as the chooser page's Title.
        /// </summary>
        private string title;

        /// <summary>
        /// Holds the current FloorPlanChangedMessage subscription, so Subscribe can drop an earlier
        /// one before making a new one.
        /// </summary>
        private MvxSubscriptionToken chooseValueToken;

        /// <summary>
        /// Set in Setup and used both as the navigation host and as an argument to the floor-plan
        /// setup, so the commands rely on Setup having run first.
        /// </summary>
        private ItemDetailsPageViewModel itemDetailsPageViewModel;

        #endregion

        #region Properties

        private PenetrationEntity penetration;
        public PenetrationEntity Penetration
        {
            get => this.penetration;
            set
            {
                if (Equals(this.penetration, value))
                {
                    return;
                }

                this.penetration = value;
                this.RaisePropertyChanged();
            }
        }

        private ErrorDisplayDataViewModel errorDisplayData;
        public ErrorDisplayDataViewModel ErrorDisplayData
        {
            get => this.errorDisplayData;
            set
            {
                if (Equals(this.errorDisplayData, value))
                {
                    return;
                }

                this.errorDisplayData = value;
                this.RaisePropertyChanged();
            }
        }

        private IFloorPlanViewModel floorPlanViewModel;

        public IFloorPlanViewModel FloorPlanViewModel
        {
            get => this.floorPlanViewModel;
            set
            {
                if (Equals(this.floorPlanViewModel, value))
                {
                    return;
                }

                this.floorPlanViewModel = value;
                this.RaisePropertyChanged();
            }
        }

        private IMvxAsyncCommand addMarkerCommand;
        public IMvxAsyncCommand AddMarkerCommand
        {
            get => this.addMarkerCommand;
            set
            {
                if (Equals(this.addMarkerCommand, value))
                {
                    return;
                }

                this.addMarkerCommand = value;
                this.RaisePropertyChanged();
            }
        }

        private IMvxAsyncCommand changeFloorPlanCommand;

        public IMvxAsyncCommand ChangeFloorPlanCommand
        {
            get => this.changeFloorPlanCommand;
            set
            {
                if (Equals(this.changeFloorPlanCommand, value))
                {
                    return;
                }

                this.changeFloorPlanCommand = value;
                this.RaisePropertyChanged();
            }
        }

        private IMvxCommand deleteMarkerCommand;
        public IMvxCommand DeleteMarkerCommand
        {
            get => this.deleteMarkerCommand;
            set
            {
                if (Equals(this.deleteMarkerCommand, value))
                {
                    return;
                }

                this.deleteMarkerCommand = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only when floor plans exist and the entity has no coordinates yet, as set by
        /// SetupMakerView and cleared once a plan is chosen.
        /// </summary>
        private bool isAbleToAddFloorPlan;

        public bool IsAbleToAddFloorPlan
        {
            get => this.isAbleToAddFloorPlan;
            set
            {
                if (this.isAbleToAddFloorPlan == value)
                {
                    return;
                }

                this.isAbleToAddFloorPlan = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Derived in CheckControlPanelButtons and never true while a floor plan can still be
        /// added.
        /// </summary>
        private bool isAbleToChangeFloorPlan;

        public bool IsAbleToChangeFloorPlan
        {
            get => this.isAbleToChangeFloorPlan;
            set
            {
                if (this.isAbleToChangeFloorPlan == value)
                {
                    return;
                }

                this.isAbleToChangeFloorPlan = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors whether the floor-plan view-model currently has a selected marker.
        /// </summary>
        private bool isMarkerExists;
        public bool IsMarkerExists
        {
            get => this.isMarkerExists;
            set
            {
                if (this.isMarkerExists == value)
                {
                    return;
                }

                this.isMarkerExists = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Shows the panel when it has at least one usable button, either delete marker or change
        /// plan.
        /// </summary>
        private bool isShowControlPanel;
        public bool IsShowControlPanel
        {
            get => this.isShowControlPanel;
            set
            {
                if (this.isShowControlPanel == value)
                {
                    return;
                }

                this.isShowControlPanel = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Looked up again on each read, with no caching.
        /// </summary>
        public string ChangeFloorPlanText => this.textSource.GetText(nameof(LocalizationStrings.ChangeFloorPlanText));

        public string DeleteMarkerText => this.textSource.GetText(nameof(LocalizationStrings.DeleteMarkerText));

        #endregion

        /// <summary>
        /// Raised with true and then false around building the chooser's navigation parameters.
        /// </summary>
        public event EventHandler<bool> IsViewModelBusyEvent;
        public event EventHandler ItemChangedEvent;

        /// <summary>
        /// The floor-plan view-model must not be null, because its SelectedMarkerAdded event is
        /// hooked here at once. The commands are created once and kept for the object's lifetime.
        /// </summary>
        public ItemDetailsMarkerViewModel(IFloorPlanViewModel floorPlanViewModel, IUserMessages userMessages, IMvxMessenger messenger)
        {
            this.FloorPlanViewModel = floorPlanViewModel;
            this.userMessages = userMessages;
            this.messenger = messenger;

            this.ErrorDisplayData = new ErrorDisplayDataViewModel();
            this.AddMarkerCommand = new MvxAsyncCommand(this.AddMarkerCommandExecute);
            this.ChangeFloorPlanCommand = new MvxAsyncCommand(this.OnChangeFloorPlan);
            this.DeleteMarkerCommand = new MvxCommand(this.DeleteMarkerCommandExecute);

            this.FloorPlanViewModel.SelectedMarkerAdded += this.OnMarkerAdded;
        }

        public void ChangeCategory(long categoryId)
        {
            this.FloorPlanViewModel.ChangeCategory(categoryId);
        }

        #region Setup

        /// <summary>
        /// Order matters here. Penetration and the page view-model must be stored before
        /// SetupFloorPlanViewModel reads them, and SetupMakerView must run after the floor-plan
        /// setup has completed, because it reads FloorPlans and SelectedFloorPlan.
        /// </summary>
        public async Task Setup(PenetrationEntity penetration, string title, long? hierarchyId, ItemDetailsPageViewModel itemDetailsPageViewModel, double rotation = 0)
        {
            this.Subscribe();
            this.Penetration = penetration;
            this.itemDetailsPageViewModel = itemDetailsPageViewModel;
            this.title = title;

            await this.SetupFloorPlanViewModel(hierarchyId, rotation).ConfigureAwait(false);
            this.SetupMakerView();
        }

        /// <summary>
        /// Re-derives all button and error state after the floor-plan view-model resets, without
        /// touching the entity.
        /// </summary>
        public async Task Reset()
        {
            await this.FloorPlanViewModel.Reset().ConfigureAwait(false);
            this.SetupMakerView();
        }

        #endregion

        #region Subscription

        /// <summary>
        /// The token is not cleared, so a later Subscribe unsubscribes the same token again before
        /// replacing it.
        /// </summary>
        public void Unsubscribe()
        {
            if (this.chooseValueToken != null)
            {
                this.messenger.Unsubscribe<FloorPlanChangedMessage>(this.chooseValueToken);
            }
        }

        /// <summary>
        /// Dropping any earlier subscription first keeps repeated Setup calls from registering
        /// OnFloorPlanChoosen more than once.
        /// </summary>
        public void Subscribe()
        {
            if (this.chooseValueToken != null)
            {
                this.messenger.Unsubscribe<FloorPlanChangedMessage>(this.chooseValueToken);
            }

            this.chooseValueToken = this.messenger.Subscribe<FloorPlanChangedMessage>(this.OnFloorPlanChoosen);
        }

        #endregion

        #region Setup marker view

        /// <summary>
        /// For example, with two plans and empty coordinates, the add flag becomes true and the
        /// error becomes NoMarker. CheckControlPanelButtons then turns change-plan off, because
        /// adding is still possible.
        /// </summary>
        private void SetupMakerView()
        {
            var isCoordinatesEmpty = string.IsNullOrWhiteSpace(this.Penetration.Coordinates);
            var isAnyFloorPlan = this.FloorPlanViewModel.FloorPlans.Any();
            this.IsAbleToAddFloorPlan = isAnyFloorPlan && isCoordinatesEmpty;

            this.UpdateErrorView(isCoordinatesEmpty, isAnyFloorPlan);

            this.CheckControlPanelButtons();
        }

        /// <summary>
        /// The first matching case wins. With coordinates present but no selected plan,
        /// UnassignedFloorplan is shown even when the plan list is empty. With empty coordinates
        /// and no plans, NoFloorPlan is shown, and NoMarker only when plans exist.
        /// </summary>
        private void UpdateErrorView(bool isCoordinatesEmpty, bool isAnyFloorPlan)
        {
            if (this.FloorPlanViewModel.SelectedFloorPlan == null && !isCoordinatesEmpty)
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.UnassignedFloorplan);
            }
            else if (!isAnyFloorPlan)
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoFloorPlan);
            }
            else if (isCoordinatesEmpty)
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoMarker);
            }
            else
            {
                this.ErrorDisplayData.ResetErrorData();
            }
        }

        /// <summary>
        /// The floor plans are looked up for the entity's own ProjectId.
        /// </summary>
        private async Task SetupFloorPlanViewModel(long? hierarchyId, double rotation = 0)
        {
            await this.FloorPlanViewModel.Setup(this.Penetration.ProjectId, hierarchyId, this.itemDetailsPageViewModel, this.Penetration, rotation).ConfigureAwait(false);
        }

        /// <summary>
        /// This runs as a messenger callback, so it is async void and nothing awaits it. An empty
        /// file name is only forwarded to the floor-plan view-model and changes no local state.
        /// Otherwise FloorPlanEntityId stays null while the entity has no coordinates; if it has
        /// coordinates, it takes the id of the plan whose file name matches, or null when no plan
        /// matches.
        /// </summary>
        private async void OnFloorPlanChoosen(FloorPlanChangedMessage floorPlanChangedMessage)
        {
            await this.FloorPlanViewModel.OnFloorPlanChoosen(floorPlanChangedMessage.FloorPlanFileName).ConfigureAwait(false);

            if (!string.IsNullOrEmpty(floorPlanChangedMessage.FloorPlanFileName))
            {
                this.ErrorDisplayData.ResetErrorData();
                this.IsAbleToAddFloorPlan = false;
                this.Penetration.FloorPlanEntityId = string.IsNullOrWhiteSpace(this.Penetration.Coordinates) ? null : this.FloorPlanViewModel.FloorPlans.FirstOrDefault(x => x.FloorPlan.FileName == floorPlanChangedMessage.FloorPlanFileName)?.FloorPlan.Id;
                this.CheckControlPanelButtons();
                this.ItemChangedEvent?.Invoke(this, null);
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Only opens the chooser. The plan choice arrives later through OnFloorPlanChoosen and a
        /// placed marker through OnMarkerAdded.
        /// </summary>
        private async Task AddMarkerCommandExecute()
        {
            await NavigateToChooseFloorPlan().ConfigureAwait(false);
        }

        /// <summary>
        /// A confirmation is asked for only when a marker is placed on a selected plan. If the user
        /// cancels, nothing changes. If the user confirms, the marker is removed before the chooser
        /// opens. Without a marker or without a selected plan, the chooser opens directly.
        /// </summary>
        private async Task OnChangeFloorPlan()
        {
            if (!string.IsNullOrWhiteSpace(this.Penetration.Coordinates) && this.FloorPlanViewModel.SelectedFloorPlan != null)
            {
                var isConfirm = await this.ShowRemoveCoordinatesConfirmationMessage().ConfigureAwait(false);

                if (isConfirm)
                {
                    this.DeleteMarkerCommandExecute();
                    await NavigateToChooseFloorPlan().ConfigureAwait(false);
                }
            }
            else
            {
                await this.NavigateToChooseFloorPlan().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// With no selected plan, the full SetupMakerView runs so that the add flag and the error
        /// message are recomputed. Otherwise only the buttons are updated. ItemChangedEvent is
        /// raised in both cases, and the entity's Coordinates are written only in OnMarkerAdded.
        /// </summary>
        private void DeleteMarkerCommandExecute()
        {
            this.FloorPlanViewModel.RemoveMarker();

            if (this.FloorPlanViewModel.SelectedFloorPlan == null)
            {
                this.SetupMakerView();
            }
            else
            {
                this.CheckControlPanelButtons();
            }

            this.ItemChangedEvent?.Invoke(this, null);
        }

        /// <summary>
        /// Whitespace or empty coordinates clear FloorPlanEntityId. Non-empty coordinates read
        /// SelectedFloorPlan.FloorPlan.Id, so they need a selected plan.
        /// </summary>
        private void OnMarkerAdded(object sender, string coordinates)
        {
            this.Penetration.Coordinates = coordinates;
            this.Penetration.FloorPlanEntityId = string.IsNullOrWhiteSpace(coordinates) ? null : this.FloorPlanViewModel.SelectedFloorPlan.FloorPlan.Id;
            this.CheckControlPanelButtons();
            this.ItemChangedEvent?.Invoke(this, null);
        }

        #endregion

        #region Global user messages

        /// <summary>
        /// Resolves to the user's answer, and OnChangeFloorPlan treats true as confirmation. No
        /// caption is passed, only the message and the two button texts.
        /// </summary>
        private Task<bool> ShowRemoveCoordinatesConfirmationMessage()
        {
            var alertText = this.textSource.GetText(nameof(LocalizationStrings.ConfirmRemoveMarkerText));
            var textYes = this.textSource.GetText(nameof(LocalizationStrings.YesText));
            var textNo = this.textSource.GetText(nameof(LocalizationStrings.ButtonCancelText));

            return this.userMessages.ShowConfirmMessageAsync(alertText, null, textYes, textNo);
        }

        #endregion

        #region Navigation

        /// <summary>
        /// SelectedValue is null when no plan is selected, which lets the chooser open with nothing
        /// preselected. Source is a projection of file names taken from the current FloorPlans.
        /// </summary>
        private async Task NavigateToChooseFloorPlan()
        {
            this.IsViewModelBusyEvent?.Invoke(this, true);

            var navigationParameter = new ChooseFloorPlanNavigationParameters
            {
                SelectedValue = this.FloorPlanViewModel.SelectedFloorPlan?.FloorPlan.FileName,
                Source = this.FloorPlanViewModel.FloorPlans.Select(x => x.FloorPlan.FileName),
                Title = this.title
            };

            this.IsViewModelBusyEvent?.Invoke(this, false);

            await Task.Run(async () => await this.itemDetailsPageViewModel.NavigateTo<ChooseFloorPlanPageViewModel, ChooseFloorPlanNavigationParameters>(navigationParameter).ConfigureAwait(false)); // workaround: navigation does not work without this
        }

        #endregion

        /// <summary>
        /// IsMarkerExists is set first because the next line reads it. For example, with add
        /// disabled, one plan, a marker and no selected plan, change-plan is true. With three plans
        /// and add disabled, it is true whether or not a marker exists.
        /// </summary>
        private void CheckControlPanelButtons()
        {
            this.IsMarkerExists = this.FloorPlanViewModel.SelectedMarker != null;
            this.IsAbleToChangeFloorPlan = !this.IsAbleToAddFloorPlan && ((this.FloorPlanViewModel.FloorPlans.Count > 1) || (this.IsMarkerExists && this.FloorPlanViewModel.FloorPlans.Any() && this.FloorPlanViewModel.SelectedFloorPlan == null));
            this.IsShowControlPanel = this.IsMarkerExists || this.IsAbleToChangeFloorPlan;
        }
    }
}
