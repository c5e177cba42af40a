// Stands in for MvvmCross.Forms.Platforms.Android's setup and presenter: the Forms Application (created once, after Forms.Init) and
// the page presenter (stubs/MvvmCross.Forms' MvxFormsPagePresenter) behind the platform view presenter that navigation shows through.
using System.Threading.Tasks;
using MvvmCross.Forms.Platforms.Android.Presenters;
using MvvmCross.Forms.Presenters;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Platforms.Android.Core
{
    public abstract class MvxFormsAndroidSetup : MvxAndroidSetup
    {
        private Application formsApplication;

        public virtual Application FormsApplication
        {
            get
            {
                if (!Xamarin.Forms.Forms.IsInitialized)
                    Xamarin.Forms.Forms.Init(ApplicationContext, null, GetType().Assembly);
                formsApplication ??= CreateFormsApplication();
                if (Application.Current != formsApplication)
                    Application.Current = formsApplication;
                return formsApplication;
            }
        }

        protected abstract Application CreateFormsApplication();

        protected virtual IMvxFormsPagePresenter CreateFormsPagePresenter(IMvxFormsViewPresenter viewPresenter)
        {
            var presenter = MvxFormsPagePresenter.Register(FormsApplication);
            presenter.PlatformPresenter = viewPresenter;
            return presenter;
        }

        protected override void InitializeViewPresenter()
        {
            var viewPresenter = new MvxFormsAndroidViewPresenter(FormsApplication);
            viewPresenter.FormsPagePresenter = CreateFormsPagePresenter(viewPresenter);
            Mvx.IoCProvider.RegisterSingleton<IMvxFormsViewPresenter>(viewPresenter);
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(viewPresenter);
        }
    }

    public class MvxFormsAndroidSetup<TApplication, TFormsApplication> : MvxFormsAndroidSetup
        where TApplication : MvxApplication, new()
        where TFormsApplication : Application, new()
    {
        protected override MvxApplication CreateApp() => new TApplication();

        protected override Application CreateFormsApplication() => new TFormsApplication();
    }
}

namespace MvvmCross.Forms.Platforms.Android.Presenters
{
    public class MvxFormsAndroidViewPresenter : IMvxFormsViewPresenter
    {
        public MvxFormsAndroidViewPresenter(Application formsApplication) => FormsApplication = formsApplication;

        public Application FormsApplication { get; set; }

        public IMvxFormsPagePresenter FormsPagePresenter { get; set; }

        /// <summary>
        /// Every request is passed to the Forms page presenter, unlike MvvmCross's Android Forms
        /// presenter, which can also show native Android activities and fragments.
        /// </summary>
        public Task<bool> Show(MvxViewModelRequest request) => FormsPagePresenter.Show(request);

        public Task<bool> Close(IMvxViewModel viewModel) => FormsPagePresenter.Close(viewModel);
    }
}
