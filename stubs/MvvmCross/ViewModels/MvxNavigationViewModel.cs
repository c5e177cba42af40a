// Stands in for MvvmCross.ViewModels' MvxNavigationViewModel: a view model holding the navigation service and its own log.
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNavigationViewModel : MvxViewModel
    {
        private IMvxLog log;

        protected MvxNavigationViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
        {
            LogProvider = logProvider;
            NavigationService = navigationService;
        }

        protected IMvxLogProvider LogProvider { get; }

        protected IMvxNavigationService NavigationService { get; }

        protected IMvxLog Log => log ??= LogProvider.GetLogFor(GetType());
    }
}
