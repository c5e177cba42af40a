/*
 * Backs a page where the user picks a floor plan from a list passed in the navigation parameters.
 * Prepare hands that list and the current selection to the section view model, which holds the
 * selection state. The Done command reads the section's SelectedValue, publishes it in a
 * FloorPlanChangedMessage through the messenger, and then closes the page.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModelsInterfaces.ItemsViewModel;

namespace ViewModels
{
    public class ChooseFloorPlanPageViewModel : CommonViewModel<ChooseFloorPlanNavigationParameters>
    {
        private readonly IMvxMessenger messenger;

        private IChooseFloorPlanSectionViewModel chooseFloorPlanSectionViewModel;
        private string title;

        public ChooseFloorPlanPageViewModel(
            IChooseFloorPlanSectionViewModel chooseFloorPlanSectionViewModel,
            IMvxMessenger messenger,
            ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            // The injected section view model is assigned through the property, which raises a
            // change notification.
            ChooseFloorPlanSectionViewModel = chooseFloorPlanSectionViewModel;
            this.messenger = messenger;

            DoneCommand = new MvxAsyncCommand(OnDoneCommand);
        }

        public IChooseFloorPlanSectionViewModel ChooseFloorPlanSectionViewModel
        {
            get => chooseFloorPlanSectionViewModel;
            set
            {
                if (Equals(chooseFloorPlanSectionViewModel, value))
                {
                    return;
                }

                chooseFloorPlanSectionViewModel = value;
                RaisePropertyChanged(() => ChooseFloorPlanSectionViewModel);
            }
        }

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public MvxAsyncCommand DoneCommand { get; }

        public override void Prepare(ChooseFloorPlanNavigationParameters parameter)
        {
            Title = parameter.Title;
            // Source is materialized with ToList before it is passed to Setup together with the
            // preselected value.
            ChooseFloorPlanSectionViewModel.Setup(parameter.Source.ToList(), parameter.SelectedValue, false);
        }

        private async Task OnDoneCommand()
        {
            // Publishing before Close means subscribers receive the selection as the page is
            // dismissed. The message carries whatever SelectedValue holds at that moment, which
            // may still be the value set in Prepare.
            PublishSelectedFloorPlanMessage();
            await Close().ConfigureAwait(false);
        }

        private void PublishSelectedFloorPlanMessage()
        {
            messenger.Publish(
                new FloorPlanChangedMessage(
                    this,
                    ChooseFloorPlanSectionViewModel.SelectedValue));
        }
    }
}
