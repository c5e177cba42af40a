// Stands in for Mono.Android's Android.Widget, Android.Text (+ .Method), Android.Util, Android.Animation and Android.Webkit: widgets keep
// their values; text runs through its watchers and input filters as on a phone; sizes follow the display metrics.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android's text views, layouts, lists, unit sizes and web view with plain C# state:
    /// a TextView runs new text through its input filters and then its watchers, FrameLayout places
    /// its children by their layout parameters, the list view builds a row per adapter position,
    /// and WebView fetches what a page would load over HTTP and reports the results to its client
    /// on the main looper.
    /// </summary>
    public class TextView : View
    {
        // A compound drawable set from a resource id: 24 dp square at the display's density.
        private const int IconSize = 63;
        private readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        private readonly Drawable[] compoundDrawables = new Drawable[4];
        private IInputFilter[] filters = Array.Empty<IInputFilter>();
        private string text = string.Empty;
        private ColorStateList textColors = ColorStateList.ValueOf(Color.Black);

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => text;
            set => SetText(value ?? string.Empty);
        }

        public string Hint { get; set; }
        public float TextSize { get; set; } = 14 * 2.625f;
        public Typeface Typeface { get; set; } = Typeface.Default;
        public TextPaint Paint => new TextPaint { TextSize = TextSize };
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public ITransformationMethod TransformationMethod { get; set; }
        public ImeAction ImeOptions { get; set; }
        public int MaxLines { get; private set; } = int.MaxValue;
        public ColorStateList TextColors => textColors;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetText(string value)
        {
            var before = text;
            var replacement = new Java.Lang.String(value);
            foreach (var filter in filters)
                replacement = new Java.Lang.String((filter.FilterFormatted(replacement, 0, replacement.Length(), new SpannedText(before), 0, before.Length) ?? replacement).ToString());
            var after = replacement.ToString();
            // Text that equals the current text after filtering returns here, and no watcher or
            // TextChanged handler is called; Android's setText notifies its watchers each time,
            // even when the text is unchanged.
            if (after == before)
                return;
            var current = new Java.Lang.String(before);
            foreach (var watcher in watchers.ToArray())
                watcher.BeforeTextChanged(current, 0, before.Length, after.Length);
            text = after;
            var changed = new Java.Lang.String(after);
            foreach (var watcher in watchers.ToArray())
                watcher.OnTextChanged(changed, 0, before.Length, after.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(after, 0, before.Length, after.Length));
            foreach (var watcher in watchers.ToArray())
                watcher.AfterTextChanged(new SpannedText(after));
        }

        public void SetTextColor(Color color) => textColors = ColorStateList.ValueOf(color);

        public void SetTextColor(ColorStateList colors) => textColors = colors;

        public void SetTextSize(Android.Util.ComplexUnitType unit, float size)
            => TextSize = Android.Util.TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);

        /// <summary>
        /// The style argument is dropped here; Android's setTypeface(Typeface, int) uses it to pick
        /// a bold or italic face, or to fake one.
        /// </summary>
        public void SetTypeface(Typeface typeface, TypefaceStyle style) => Typeface = typeface;

        /// <summary>
        /// Android's setWidth fixes the view's minimum and maximum width in pixels; this stub
        /// instead replaces the layout parameters and keeps their height.
        /// </summary>
        public void SetWidth(int pixels) => LayoutParameters = new ViewGroup.LayoutParams(pixels, LayoutParameters?.Height ?? ViewGroup.LayoutParams.WrapContent);

        /// <summary>
        /// Empty in this stub, as are SetLineSpacing and SetAllCaps; on Android these change the
        /// minimum width, the line spacing and the capitalization shown.
        /// </summary>
        public void SetMinWidth(int minPixels)
        {
        }

        public void SetLineSpacing(float add, float mult)
        {
        }

        public void SetAllCaps(bool allCaps)
        {
        }

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);

        public void SetOnEditorActionListener(IOnEditorActionListener listener) => EditorActionListener = listener;

        public IOnEditorActionListener EditorActionListener { get; private set; }

        /// <summary>
        /// A null array becomes an empty one here, whereas Android's setFilters throws
        /// IllegalArgumentException for null.
        /// </summary>
        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? Array.Empty<IInputFilter>();

        public IInputFilter[] GetFilters() => filters;

        public Drawable[] GetCompoundDrawables() => (Drawable[])compoundDrawables.Clone();

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            compoundDrawables[0] = left;
            compoundDrawables[1] = top;
            compoundDrawables[2] = right;
            compoundDrawables[3] = bottom;
            foreach (var drawable in compoundDrawables)
                drawable?.SetBounds(0, 0, drawable.IntrinsicWidth, drawable.IntrinsicHeight);
        }

        // Left to right: start is left, end is right.
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom)
            => SetCompoundDrawablesWithIntrinsicBounds(Icon(start), Icon(top), Icon(end), Icon(bottom));

        private static Drawable Icon(int id) => id == 0 ? null : new ResourceDrawable(id, IconSize, IconSize);

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public int SelectionStart { get; private set; }

        public bool ShowSoftInputOnFocus { get; set; } = true;

        public void SetSelection(int index) => SelectionStart = index;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public Drawable Drawable { get; private set; }

        public ColorStateList ImageTintList { get; set; }

        public void SetImageResource(int resId) => Drawable = resId == 0 ? null : new ResourceDrawable(resId, 0, 0);

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetImageBitmap(Bitmap bitmap) => Drawable = bitmap == null ? null : new BitmapDrawable(bitmap);
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        /// <summary>
        /// Any value is kept here; Android's ProgressBar clamps progress to its minimum and
        /// maximum.
        /// </summary>
        public int Progress { get; set; }

        public ColorStateList ProgressBackgroundTintList { get; set; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) => new LayoutParams(width, height);

        // Each child at the frame's top left, after its margins, sized by its layout parameters: match_parent (or none) takes the
        // frame's size, wrap_content what the child measured, a number of pixels that size.
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // Each child's Gravity is never read, so every child sits at the top left after its
            // margins; Android's FrameLayout places each child by its layout gravity.
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                var margins = child.LayoutParameters as MarginLayoutParams;
                int x = margins?.LeftMargin ?? 0, y = margins?.TopMargin ?? 0;
                child.Layout(x, y, x + Size(child.LayoutParameters?.Width, right - left - x, child.MeasuredWidth),
                    y + Size(child.LayoutParameters?.Height, bottom - top - y, child.MeasuredHeight));
            }
        }

        private static int Size(int? spec, int available, int measured)
            => spec == null || spec == ViewGroup.LayoutParams.MatchParent ? available : spec == ViewGroup.LayoutParams.WrapContent ? measured : spec.Value;

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        internal event EventHandler DataSetChanged;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    // As Android's list, its rows are its adapter's views, made while it is in a window and made again when the adapter's data
    // change; nothing scrolls here, so there is a row for every position.
    public class AbsListView : ViewGroup
    {
        private BaseAdapter adapter;

        public AbsListView(Context context) : base(context)
        {
        }

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                    adapter.DataSetChanged -= OnDataSetChanged;
                adapter = value;
                if (adapter != null)
                    adapter.DataSetChanged += OnDataSetChanged;
                FillRows();
            }
        }

        internal override void DispatchAttached(bool attached)
        {
            base.DispatchAttached(attached);
            FillRows();
        }

        private void OnDataSetChanged(object sender, EventArgs e) => FillRows();

        private void FillRows()
        {
            RemoveAllViews();
            if (!IsAttachedToWindow || adapter == null)
                return;
            for (int position = 0, count = adapter.Count; position < count; position++)
                AddView(adapter.GetView(position, null, this));
        }

        public Color CacheColorHint { get; set; }

        public event EventHandler<ScrollEventArgs> Scroll;

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        /// <summary>
        /// Empty here, unlike Android, where it sets the drawable drawn behind the selected row;
        /// the header and footer divider setters below are likewise empty.
        /// </summary>
        public void SetSelector(int resID)
        {
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                View = view;
                FirstVisibleItem = firstVisibleItem;
                VisibleItemCount = visibleItemCount;
                TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
            {
                View = view;
                ScrollState = scrollState;
            }

            public AbsListView View { get; }
            public ScrollState ScrollState { get; }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public Drawable Divider { get; set; } = new ColorDrawable(Color.Black);

        public int DividerHeight { get; set; } = 1;

        public void SetHeaderDividersEnabled(bool enabled)
        {
        }

        public void SetFooterDividersEnabled(bool enabled)
        {
        }
    }

    // Built as Android's search view: the magnifier, then the plate with the query text and the close button; these platform views
    // are found by their android:id names (Resources.GetIdentifier).
    public class SearchView : LinearLayout
    {
        internal static readonly Dictionary<string, int> PlatformIds = new Dictionary<string, int>
        {
            ["search_mag_icon"] = 16909337,
            ["search_plate"] = 16909338,
            ["search_src_text"] = 16909339,
            ["search_close_btn"] = 16909340,
        };

        public SearchView(Context context) : base(context)
        {
            AddView(new ImageView(context) { Id = PlatformIds["search_mag_icon"] });
            var plate = new LinearLayout(context) { Id = PlatformIds["search_plate"] };
            plate.AddView(new EditText(context) { Id = PlatformIds["search_src_text"] });
            plate.AddView(new ImageView(context) { Id = PlatformIds["search_close_btn"] });
            AddView(plate);
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        NumberVariationPassword = 16,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192
    }

    public interface ISpanned : ICharSequence
    {
    }

    public interface IEditable : ISpanned
    {
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class TextPaint : Paint
    {
    }

    // Android's LengthFilter: keeps at most max characters in the field.
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int max;

        public InputFilterLengthFilter(int max) => this.max = max;

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = max - ((dest?.Length() ?? 0) - (dend - dstart));
            if (keep <= 0)
                return new Java.Lang.String(string.Empty);
            if (keep >= end - start)
                return null;
            return new Java.Lang.String(source.ToString().Substring(start, keep));
        }
    }

    internal sealed class SpannedText : Java.Lang.Object, IEditable
    {
        private readonly string text;

        public SpannedText(string text) => this.text = text ?? string.Empty;

        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod : IJavaObject
    {
    }

    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    public interface IAttributeSet : IJavaObject
    {
    }

    // A 1080x1920 phone at 420 dpi (density 2.625), as the headless Forms device.
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public int DensityDpi { get; set; } = 420;
        public float Xdpi { get; set; } = 420;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public override string ToString() => $"{Width}x{Height}";
    }

    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException(string message) : base(message)
        {
        }
    }
}

namespace Android.Animation
{
    public class StateListAnimator : Java.Lang.Object
    {
    }
}

namespace Android.Webkit
{
    using System.Collections.Concurrent;
    using System.Net.Http;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Android.OS;

    public enum CacheModes
    {
        Default = -1,
        NoCache = 2,
        CacheElseNetwork = 1,
        CacheOnly = 3
    }

    public enum ClientError
    {
        Connect = -6,
        FileNotFound = -14
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        /// <summary>
        /// Both default to true here; on current Android both default to false.
        /// </summary>
        public bool AllowFileAccessFromFileURLs { get; set; } = true;
        public bool AllowUniversalAccessFromFileURLs { get; set; } = true;
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public RenderPriority Priority { get; private set; } = RenderPriority.Normal;

        public void SetRenderPriority(RenderPriority priority) => Priority = priority;

        public enum RenderPriority
        {
            Normal = 0,
            High = 1,
            Low = 2
        }
    }

    // No browser engine: it keeps what it was told to load (Url; Data, an HTML string) and the scripts it was given (Scripts; none
    // runs, so EvaluateJavascript answers null). A load requests what a browser fetches first, the URL (file:///android_asset/<path>
    // from the app's assets) or the scripts the HTML string names, from the network, tells its client of each HTTP error or failed
    // request, then that the page has finished, on the main looper. InvokeJavascriptInterface calls what the page's script would.
    public class WebView : ViewGroup
    {
        private const string AssetPrefix = "file:///android_asset/";
        private static readonly HttpClient Network = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        private WebViewClient client;
        private int loads;

        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        // The URL loaded, or the base URL of the HTML string.
        public string Url { get; private set; }

        // The HTML string it was given, else null.
        public string Data { get; private set; }

        // The scripts given to the page since it was loaded.
        public ConcurrentQueue<string> Scripts { get; } = new ConcurrentQueue<string>();

        // No page draws here, so there is nothing for a chrome client to show.
        public void SetWebChromeClient(WebChromeClient client)
        {
        }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void AddJavascriptInterface(Java.Lang.Object @object, string name) => interfaces[name] = @object;

        public void LoadUrl(string url) => Load(url, null);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Load(baseUrl, data);

        public void Reload() => Load(Url, Data);

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            Scripts.Enqueue(script);
            new Handler(Looper.MainLooper).Post(() => resultCallback?.OnReceiveValue(null));
        }

        // What the page's script does calling name.method(args): the method of the object added under name that is marked
        // [JavascriptInterface] and exported under that method name.
        public object InvokeJavascriptInterface(string name, string method, params object[] args)
        {
            var target = interfaces[name];
            return target.GetType().GetMethods().Single(m => m.IsDefined(typeof(JavascriptInterfaceAttribute))
                && (m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? m.Name) == method).Invoke(target, args);
        }

        // The load is work of the main looper in hand until the client has heard the page finish, so waiting for it to be idle waits
        // for the page; the new page replaces the old one (and its scripts) when it is fetched; a later load stops it.
        private void Load(string url, string data)
        {
            Url = url;
            Data = data;
            var load = Interlocked.Increment(ref loads);
            var looper = Looper.MainLooper.SynchronizationContext;
            looper.OperationStarted();
            Task.Run(() => FetchAsync(url, data)).ContinueWith(reports => looper.Post(_ =>
            {
                try
                {
                    if (load != loads)
                        return;
                    Scripts.Clear();
                    foreach (var report in reports.Result.Where(r => r != null))
                        report(client);
                    client?.OnPageFinished(this, url);
                }
                finally
                {
                    looper.OperationCompleted();
                }
            }, null));
        }

        private async Task<Action<WebViewClient>[]> FetchAsync(string url, string data)
        {
            if (data == null && url.StartsWith(AssetPrefix))
            {
                using (var asset = Android.Runtime.ResourceDesignerAttribute.Application.Assembly.GetManifestResourceStream("assets/" + url.Substring(AssetPrefix.Length)))
                    return asset != null ? new Action<WebViewClient>[0] : new Action<WebViewClient>[] { c => c?.OnReceivedError(this, new WebResourceRequest(url), new WebResourceError(ClientError.FileNotFound)) };
            }
            var requests = data == null ? new[] { url } : Regex.Matches(data, @"<script[^>]*\ssrc=""([^""]+)""", RegexOptions.IgnoreCase)
                .Select(m => url == null ? m.Groups[1].Value : new System.Uri(new System.Uri(url), m.Groups[1].Value).ToString()).ToArray();
            return await Task.WhenAll(requests.Select(async request =>
            {
                try
                {
                    using (var response = await Network.GetAsync(request, HttpCompletionOption.ResponseHeadersRead))
                    {
                        var status = (int)response.StatusCode;
                        return status < 400 ? null : (Action<WebViewClient>)(c => c?.OnReceivedHttpError(this, new WebResourceRequest(request), new WebResourceResponse(status)));
                    }
                }
                catch (System.Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException)
                {
                    return c => c?.OnReceivedError(this, new WebResourceRequest(request), new WebResourceError(ClientError.Connect));
                }
            }));
        }
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    internal sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url) => Url = Android.Net.Uri.Parse(url);

        public Android.Net.Uri Url { get; }
    }

    public class WebResourceError : Java.Lang.Object
    {
        internal WebResourceError(ClientError errorCode) => ErrorCode = errorCode;

        public ClientError ErrorCode { get; }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        internal WebResourceResponse(int statusCode) => StatusCode = statusCode;

        public int StatusCode { get; }
    }

    public class WebChromeClient : Java.Lang.Object
    {
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }
    }
}
