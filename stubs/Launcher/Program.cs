// Stands in for Android's part in starting the app: the launcher's intent, the activity manager and the main looper (Instrumentation
// drives them); the app does the rest. Server from RENTANIA_SERVER, data under RENTANIA_DATA (else ~/.local/share/RentaNia).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content;
using MvvmCross;
using MvvmCross.Forms.Presenters;
using Xamarin.Forms;

namespace RentaNia.Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The app's log (LogHelper, AppCenter, snackbars) as it is written.
            Trace.Listeners.Add(new ConsoleTraceListener());
            Trace.AutoFlush = true;

            var server = Environment.GetEnvironmentVariable("RENTANIA_SERVER");
            if (!string.IsNullOrEmpty(server))
            {
                CrossCutting.Services.Environment.QuasadexDmHost = server;
                CrossCutting.Services.Environment.NpsHost = server;
                CrossCutting.Services.Environment.NpsWebHost = server;
            }
            else
            {
                Console.Error.WriteLine("RENTANIA_SERVER is not set: the app keeps its built-in hosts");
            }

            var instrumentation = new Instrumentation();
            var main = instrumentation.AddMonitor(typeof(RentaNia.Droid.MainActivity).FullName, null, false);
            var splash = instrumentation.StartActivitySync(new Intent(Android.App.Application.Context, typeof(RentaNia.Droid.SplashScreen)));
            Console.WriteLine($"Started: {splash.GetType().Name}{(main.LastActivity != null ? " -> " + main.LastActivity.GetType().Name : string.Empty)}");

            var page = Mvx.IoCProvider.TryResolve<IMvxFormsPagePresenter>(out var presenter) ? presenter.CurrentPageTree.LastOrDefault() : null;
            if (page == null)
            {
                Console.WriteLine("Page on top: none");
                return 1;
            }
            var stack = presenter.CurrentPageTree.OfType<NavigationPage>().FirstOrDefault()?.Navigation.NavigationStack;
            if (stack?.Count > 1)
                Console.WriteLine("Pages: " + string.Join(" > ", stack.Select(p => p.GetType().Name)));
            Console.WriteLine($"Page on top: {page.GetType().FullName}{(string.IsNullOrEmpty(page.Title) ? string.Empty : $" \"{page.Title}\"")}"
                + $"{(string.IsNullOrEmpty(page.AutomationId) ? string.Empty : $" ({page.AutomationId})")}, view model {page.BindingContext?.GetType().FullName ?? "none"}");
            var texts = Descendants(page).Select(TextOf).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
            if (texts.Count > 0)
                Console.WriteLine("Texts: " + string.Join(" | ", texts));
            return 0;
        }

        private static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.IsVisible ? label.Text : null;
                case Button button: return button.IsVisible && !string.IsNullOrEmpty(button.Text) ? $"[{button.Text}]" : null;
                case Entry entry: return entry.IsVisible ? $"<{entry.Placeholder}>" : null;
                default: return null;
            }
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var descendant in Descendants(child))
                    yield return descendant;
        }
    }
}
