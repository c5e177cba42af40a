// Stands in for MvvmCross.ViewModels' MvxApplication and app start: the app's Initialize hook and the first navigation.
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public class MvxApplication
    {
        public virtual void Initialize()
        {
        }
    }

    public interface IMvxAppStart
    {
        Task StartAsync(object hint = null);
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        private int started;

        protected MvxAppStart(IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        protected IMvxNavigationService NavigationService { get; }

        // Only the first call navigates; later calls find the app already started.
        public Task StartAsync(object hint = null)
            => Interlocked.Exchange(ref started, 1) == 0 ? NavigateToFirstViewModel(hint) : Task.CompletedTask;

        protected abstract Task NavigateToFirstViewModel(object hint);
    }

    public class MvxAppStart<TViewModel> : MvxAppStart where TViewModel : IMvxViewModel
    {
        public MvxAppStart(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        protected override Task NavigateToFirstViewModel(object hint) => NavigationService.Navigate<TViewModel>();
    }
}
