// Stands in for Rg.Plugins.Popup.Services' PopupNavigation: the stack of popups shown over the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }

    internal interface IPopupPlatform
    {
        void Add(PopupPage page);

        void Remove(PopupPage page);
    }

    public static class PopupNavigation
    {
        private static readonly Lazy<IPopupNavigation> instance = new Lazy<IPopupNavigation>(() => new PopupNavigationImpl());

        public static IPopupNavigation Instance => instance.Value;
    }

    // As on a phone, a pushed popup is parented to the Application (its resources apply), shown by the platform (Android's part, once
    // Popup.Init has run) and gets Appearing; a removed one gets Disappearing, leaves the platform and loses its parent. Work runs on
    // the main thread.
    internal class PopupNavigationImpl : IPopupNavigation
    {
        private readonly List<PopupPage> stack = new List<PopupPage>();

        internal static IPopupPlatform Platform { get; set; }

        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (stack)
                    return stack.ToList();
            }
        }

        /// <summary>
        /// animate is ignored here and in every member below: popups appear and go at once, where
        /// the plug-in plays the page's animation.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            return Device.InvokeOnMainThreadAsync(() =>
            {
                lock (stack)
                {
                    if (stack.Contains(page))
                        throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                    stack.Add(page);
                }
                page.Parent = Application.Current;
                Platform?.Add(page);
                page.SendAppearing();
            });
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (stack)
                top = stack.LastOrDefault();
            if (top == null)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            return RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            var pages = PopupStack;
            if (pages.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            foreach (var page in pages.Reverse())
                await RemovePageAsync(page, animate).ConfigureAwait(false);
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            return Device.InvokeOnMainThreadAsync(() =>
            {
                lock (stack)
                {
                    if (!stack.Remove(page))
                        throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
                }
                page.SendDisappearing();
                Platform?.Remove(page);
                page.Parent = null;
            });
        }
    }
}
