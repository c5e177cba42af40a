// Stands in for Xamarin.Forms.Platform.Android's platform services: main thread, timers, sizes, streams, storage.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    public class HeadlessPlatformServices : IPlatformServices
    {
        private static readonly HttpClient http = new HttpClient();

        // The app's host is Android, so XAML OnPlatform and Device.RuntimePlatform take its values.
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always false in this stub, whereas Android reports true on any thread other than the
        /// main looper's.
        /// </summary>
        public bool IsInvokeRequired => false;

        /// <summary>
        /// Always Light here, whatever the system's setting; Android derives it from the device's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Runs the action on the calling thread before returning; Xamarin.Forms on Android posts
        /// it to the main looper's handler instead.
        /// </summary>
        public virtual void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
            => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

        // Android's sizes in device-independent units.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return typeof(Button).IsAssignableFrom(targetElementType) ? 14 : 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            if (uri.IsFile)
                return File.OpenRead(uri.LocalPath);
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new HeadlessIsolatedStorageFile();

        // No browser here: the request is recorded so a caller (or test) can see it.
        public void OpenUriAction(Uri uri) => HeadlessPlatform.RecordOpenedUri(uri);

        // A real timer; the callback runs on the timer's thread (the main thread is the caller's) until it returns false.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!callback())
                    timer.Dispose();
                else
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
            }, null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => HeadlessPlatform.RequestQuit();

        // No native views: a text element is measured from its text and font size, anything else as a 40x40 control.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = null;
            double fontSize = 14;
            switch (view)
            {
                case Label label: text = label.Text ?? label.FormattedText?.ToString(); fontSize = label.FontSize; break;
                case Button button: text = button.Text; fontSize = button.FontSize; break;
                case Entry entry: text = string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text; fontSize = entry.FontSize; break;
                case Editor editor: text = editor.Text; fontSize = editor.FontSize; break;
                case SearchBar searchBar: text = searchBar.Text ?? searchBar.Placeholder; fontSize = searchBar.FontSize; break;
            }
            if (fontSize <= 0)
                fontSize = 14;
            if (text == null)
                return new SizeRequest(new Size(Math.Min(40, widthConstraint), Math.Min(40, heightConstraint)));
            var lineHeight = Math.Ceiling(fontSize * 1.2);
            var textWidth = Math.Ceiling(text.Length * fontSize * 0.55);
            var width = Math.Min(textWidth, widthConstraint);
            var lines = width > 0 ? Math.Max(1, Math.Ceiling(textWidth / width)) : 1;
            if (view is Button || view is Entry || view is SearchBar)
                lineHeight += 16;
            return new SizeRequest(new Size(width, Math.Min(lines * lineHeight, heightConstraint)), new Size(Math.Min(fontSize, width), lineHeight));
        }
    }
}
