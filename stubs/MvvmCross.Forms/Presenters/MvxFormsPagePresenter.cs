// Stands in for MvvmCross.Forms.Presenters' MvxFormsPagePresenter: shows view model X as page X on the application's NavigationPage, and closes it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Views;
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    // The page for a view model is found among the loaded assemblies: first a page whose
    // MvxContentPage<TViewModel> names that view model, then one named after it ("LoginPageViewModel"
    // -> "LoginPage", "CameraViewModel" -> "CameraPage" or "CameraView"), then the same for its base
    // view model types. The first page shown becomes the root of a new NavigationPage that is the
    // application's MainPage; later pages are pushed on it.
    public class MvxFormsPagePresenter : IMvxFormsPagePresenter
    {
        private readonly ConcurrentDictionary<Type, Type> pageTypes = new ConcurrentDictionary<Type, Type>();
        private Application formsApplication;

        public MvxFormsPagePresenter()
        {
        }

        public MvxFormsPagePresenter(IMvxFormsViewPresenter platformPresenter)
        {
            PlatformPresenter = platformPresenter;
        }

        public MvxFormsPagePresenter(Application formsApplication)
        {
            this.formsApplication = formsApplication;
        }

        public Application FormsApplication
        {
            get => formsApplication ?? PlatformPresenter?.FormsApplication ?? Application.Current;
            set => formsApplication = value;
        }

        public IMvxFormsViewPresenter PlatformPresenter { get; set; }

        // Headless start: registers the presenter as the one the navigation service shows through.
        public static MvxFormsPagePresenter Register(Application formsApplication)
        {
            var presenter = new MvxFormsPagePresenter(formsApplication);
            Mvx.IoCProvider.RegisterSingleton<IMvxFormsPagePresenter>(presenter);
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
            return presenter;
        }

        public IEnumerable<Page> CurrentPageTree
        {
            get
            {
                var page = FormsApplication?.MainPage;
                while (page != null)
                {
                    yield return page;
                    page = (page as IPageContainer<Page>)?.CurrentPage;
                }
            }
        }

        /// <summary>
        /// Presentation attributes (modal, root, tabbed and others) play no part here; every page
        /// is pushed on a NavigationPage, unlike MvvmCross, which chooses how to show a page from
        /// the presentation attribute on its type.
        /// </summary>
        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            return Device.InvokeOnMainThreadAsync(async () =>
            {
                var application = FormsApplication ?? throw new InvalidOperationException("No Forms Application to show pages in");
                var page = CreatePage(request);
                if (application.MainPage is NavigationPage navigationPage)
                    await navigationPage.PushAsync(page).ConfigureAwait(false);
                else
                    application.MainPage = new NavigationPage(page);
                return true;
            });
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            return Device.InvokeOnMainThreadAsync(async () =>
            {
                if (!(FormsApplication?.MainPage is NavigationPage navigationPage))
                    return false;
                var stack = navigationPage.Navigation.NavigationStack;
                var page = stack.LastOrDefault(p => IsPageOf(p, viewModel));
                // The root page stays: there would be nothing to show.
                if (page == null || stack.Count < 2)
                    return false;
                if (ReferenceEquals(page, navigationPage.CurrentPage))
                    await navigationPage.PopAsync().ConfigureAwait(false);
                else
                    navigationPage.Navigation.RemovePage(page);
                viewModel.ViewDestroy(true);
                return true;
            });
        }

        public virtual Page CreatePage(MvxViewModelRequest request)
        {
            var pageType = FindPageType(request.ViewModelType)
                ?? throw new InvalidOperationException($"No page found for {request.ViewModelType.FullName}");
            var page = (Page)Activator.CreateInstance(pageType);
            var viewModel = request.ViewModelInstance;
            if (page is IMvxPage mvxPage)
                mvxPage.ViewModel = viewModel;
            else
                page.BindingContext = viewModel;
            return page;
        }

        /// <summary>
        /// The page type comes from scanning loaded assemblies by type and name, where MvvmCross
        /// gets it from the view-to-view-model mapping its views container builds during setup.
        /// </summary>
        public virtual Type FindPageType(Type viewModelType)
        {
            if (pageTypes.TryGetValue(viewModelType, out var known))
                return known;
            var pages = LoadedPageTypes();
            for (var candidate = viewModelType; candidate != null && typeof(IMvxViewModel).IsAssignableFrom(candidate); candidate = candidate.BaseType)
            {
                var found = pages.FirstOrDefault(p => ViewModelTypeOf(p) == candidate)
                    ?? pages.FirstOrDefault(p => NamesFor(candidate).Contains(p.Name));
                if (found != null)
                    return pageTypes.GetOrAdd(viewModelType, found);
            }
            return null;
        }

        private static bool IsPageOf(Page page, IMvxViewModel viewModel)
            => ReferenceEquals((page as IMvxPage)?.ViewModel ?? page.BindingContext, viewModel);

        private static IEnumerable<string> NamesFor(Type viewModelType)
        {
            var name = viewModelType.Name;
            var backtick = name.IndexOf('`');
            if (backtick >= 0)
                name = name.Substring(0, backtick);
            if (!name.EndsWith("ViewModel", StringComparison.Ordinal) || name.Length == "ViewModel".Length)
                return Array.Empty<string>();
            var stem = name.Substring(0, name.Length - "ViewModel".Length);
            return new[] { stem, stem + "Page", stem + "View" };
        }

        // TViewModel of the nearest MvxContentPage<TViewModel> among the page's base types.
        private static Type ViewModelTypeOf(Type pageType)
        {
            for (var type = pageType; type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MvxContentPage<>))
                    return type.GetGenericArguments()[0];
            return null;
        }

        private static List<Type> LoadedPageTypes()
            => AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .Where(t => typeof(Page).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                .ToList();
    }
}
