// Stands in for the Android activity's hosting of a Forms Application: start, sleep, resume, page appearing and layout.
using System.ComponentModel;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    // Plays the renderers' part: every element of the main page is platform-enabled, the main page (and, in a NavigationPage, each page that comes on top)
    // gets SendAppearing, the page it covers or replaces SendDisappearing, and the main page is laid
    // out at the screen size so pages get their OnSizeAllocated.
    public class HeadlessApplicationHost
    {
        private Page shownMainPage;
        private Page leavingPage;

        public HeadlessApplicationHost(Application application)
        {
            Application = application ?? throw new System.ArgumentNullException(nameof(application));
        }

        public Application Application { get; }

        public bool IsStarted { get; private set; }

        public bool IsSleeping { get; private set; }

        // The page the user would see: the main page, or the page on top of its navigation stack.
        public Page CurrentPage
        {
            get
            {
                var page = Application.MainPage;
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        public void Start()
        {
            if (IsStarted)
                return;
            IsStarted = true;
            Application.PropertyChanged += OnApplicationPropertyChanged;
            Application.SendStart();
            ShowMainPage(Application.MainPage);
        }

        public void Sleep()
        {
            if (!IsStarted || IsSleeping)
                return;
            IsSleeping = true;
            Application.SendSleep();
        }

        public void Resume()
        {
            if (!IsStarted || !IsSleeping)
                return;
            IsSleeping = false;
            Application.SendResume();
        }

        // What the Android back button does before the activity's own handling: the main page may take
        // it (a NavigationPage pops its top page); false means the activity would close.
        public bool SendBackButtonPressed() => Application.MainPage?.SendBackButtonPressed() ?? false;

        public void Stop()
        {
            if (!IsStarted)
                return;
            Application.PropertyChanged -= OnApplicationPropertyChanged;
            HideMainPage();
            IsStarted = false;
        }

        private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage) && !ReferenceEquals(Application.MainPage, shownMainPage))
            {
                HideMainPage();
                ShowMainPage(Application.MainPage);
            }
        }

        private void ShowMainPage(Page page)
        {
            shownMainPage = page;
            if (page == null)
                return;
            if (page is NavigationPage navigationPage)
            {
                navigationPage.PropertyChanging += OnNavigationPropertyChanging;
                navigationPage.PropertyChanged += OnNavigationPropertyChanged;
            }
            EnablePlatform(page);
            page.DescendantAdded += OnDescendantAdded;
            var screen = Device.Info.ScaledScreenSize;
            page.Layout(new Rectangle(0, 0, screen.Width, screen.Height));
            page.SendAppearing();
        }

        private void HideMainPage()
        {
            var page = shownMainPage;
            shownMainPage = null;
            if (page == null)
                return;
            if (page is NavigationPage navigationPage)
            {
                navigationPage.PropertyChanging -= OnNavigationPropertyChanging;
                navigationPage.PropertyChanged -= OnNavigationPropertyChanged;
            }
            page.DescendantAdded -= OnDescendantAdded;
            page.SendDisappearing();
        }

        // What creating a renderer does to each element: Forms measures and lays out only platform-enabled elements.
        private static void EnablePlatform(Element element)
        {
            if (element is VisualElement visualElement)
                visualElement.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                EnablePlatform(child);
        }

        private static void OnDescendantAdded(object sender, ElementEventArgs e) => EnablePlatform(e.Element);

        private void OnNavigationPropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(NavigationPage.CurrentPage))
                leavingPage = ((NavigationPage)sender).CurrentPage;
        }

        private void OnNavigationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(NavigationPage.CurrentPage))
                return;
            var navigationPage = (NavigationPage)sender;
            var left = leavingPage;
            leavingPage = null;
            left?.SendDisappearing();
            navigationPage.ForceLayout();
            navigationPage.CurrentPage?.SendAppearing();
        }
    }
}
