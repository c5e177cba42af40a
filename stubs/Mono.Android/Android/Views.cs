// Stands in for Mono.Android's Android.Views (+ .InputMethods): views keep what is set on them (bounds, padding, colours, layout
// parameters, children), are attached to the window with their parent, run their click and touch listeners, and are inflated from the
// app's layout files; nothing is drawn; gestures, orientation and the keyboard are inert.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    public interface IViewParent : IJavaObject
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        Start = 8388611,
        End = 8388613
    }

    [Flags]
    public enum SoftInput
    {
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0
    }

    public class View : Java.Lang.Object
    {
        private ViewGroup.LayoutParams layoutParameters;

        public View(Context context) => Context = context;

        public View(Context context, Android.Util.IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public Resources Resources => Context?.Resources ?? Resources.System;

        public int Id { get; set; }

        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public float Elevation { get; set; }
        public float TranslationZ { get; set; }
        public float ScaleY { get; set; } = 1;
        public Android.Animation.StateListAnimator StateListAnimator { get; set; }
        public ViewOutlineProvider OutlineProvider { get; set; }
        public Drawable Background { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Focusable { get; set; }
        public string ContentDescription { get; set; }
        public bool Enabled { get; set; } = true;
        public bool IsFocused { get; private set; }
        public bool IsAttachedToWindow { get; private set; }
        public IViewParent Parent { get; internal set; }
        /// <summary>
        /// WindowToken is always null in this stub, whether or not the view is attached, unlike
        /// Android, which gives the window's token while the view is in a window.
        /// </summary>
        public IBinder WindowToken => null;
        public LayerType LayerType { get; private set; }

        public ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParameters;
            set => layoutParameters = value;
        }

        public event EventHandler Click;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackground(Drawable background) => Background = background;

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetLayerType(LayerType layerType, Paint paint) => LayerType = layerType;

        /// <summary>
        /// The scroll-container flag is ignored in this stub; Android records it and uses it when
        /// it resizes the window for the soft keyboard.
        /// </summary>
        public void SetScrollContainer(bool isScrollContainer)
        {
        }

        public virtual View FindViewById(int id) => id != 0 && Id == id ? this : null;

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public bool Post(Action action)
        {
            Looper.MainLooper.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.MainLooper.PostDelayed(action, delayMillis);
            return true;
        }

        /// <summary>
        /// RequestFocus in this stub always focuses the view and returns true, even when Focusable
        /// is false, and does not take focus from another view, unlike Android.
        /// </summary>
        public bool RequestFocus()
        {
            SetFocused(true);
            return true;
        }

        public void ClearFocus() => SetFocused(false);

        private void SetFocused(bool focused)
        {
            if (IsFocused == focused)
                return;
            IsFocused = focused;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(focused));
        }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public IOnTouchListener TouchListener { get; private set; }

        public void SetOnTouchListener(IOnTouchListener listener) => TouchListener = listener;

        /// <summary>
        /// MeasuredWidth and MeasuredHeight in this stub are the sizes in the specs whatever their
        /// mode, unlike Android, where onMeasure sets them; an AtMost spec of 300 gives 300 here
        /// even for a view that needs less.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
            MeasuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
            MeasuredHeight = MeasureSpec.GetSize(heightMeasureSpec);
        }

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(changed, l, t, r, b);
        }

        /// <summary>
        /// Draw in this stub draws neither the background nor the view's content and only calls
        /// DispatchDraw, unlike Android.
        /// </summary>
        public virtual void Draw(Canvas canvas) => DispatchDraw(canvas);

        // A clickable view (one with a click handler) is clicked when the finger goes up on it.
        public virtual bool OnTouchEvent(MotionEvent e) => e.Action == MotionEventActions.Up && Click != null && PerformClick();

        // As Android: the touch listener first; the view's own handling only if the listener did not take the event.
        public virtual bool DispatchTouchEvent(MotionEvent e) => TouchListener?.OnTouch(this, e) == true || OnTouchEvent(e);

        // The window takes the view in or lets it go: with its parent, as AddView/RemoveView on an attached parent do.
        internal virtual void DispatchAttached(bool attached)
        {
            if (IsAttachedToWindow == attached)
                return;
            IsAttachedToWindow = attached;
            if (attached)
                OnAttachedToWindow();
            else
                OnDetachedFromWindow();
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        protected virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;

            public bool HasFocus { get; }
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;

            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context)
        {
        }

        public int ChildCount => children.Count;

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child)
        {
            children.Add(child);
            child.Parent = this;
            OnViewAdded(child);
            if (IsAttachedToWindow)
                child.DispatchAttached(true);
        }

        public virtual void RemoveView(View child)
        {
            if (!children.Remove(child))
                return;
            child.Parent = null;
            child.DispatchAttached(false);
        }

        public void RemoveAllViews()
        {
            foreach (var child in children.ToList())
                RemoveView(child);
        }

        internal override void DispatchAttached(bool attached)
        {
            base.DispatchAttached(attached);
            foreach (var child in children.ToList())
                child.DispatchAttached(attached);
        }

        // The layout parameters this group gives a child inflated into it.
        internal virtual LayoutParams GenerateLayoutParams(int width, int height) => new MarginLayoutParams(width, height);

        public virtual void OnViewAdded(View child) => ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));

        public override View FindViewById(int id)
        {
            var found = base.FindViewById(id);
            for (var i = 0; found == null && i < children.Count; i++)
                found = children[i].FindViewById(id);
            return found;
        }

        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            child.Draw(canvas);
            return false;
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            /// <summary>
            /// A null source gives WrapContent for both sizes in this stub, unlike Android, which
            /// throws.
            /// </summary>
            public LayoutParams(LayoutParams source) : this(source?.Width ?? WrapContent, source?.Height ?? WrapContent)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public class Window : Java.Lang.Object
    {
        // The window is shown with its activity: what is added to its decor view is attached.
        internal Window(Context context)
        {
            DecorView = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content };
            DecorView.DispatchAttached(true);
        }

        public View DecorView { get; }

        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        /// <summary>
        /// Rotation is always Rotation0 in this stub; Android reports the display's current
        /// rotation.
        /// </summary>
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }

    // Inflates the app's layouts as Android does from the compiled ones: the app's assembly (the one whose ResourceDesigner attribute
    // names its Resource class) carries each layout file as the resource layout/<name>.xml, <name> being the Resource.Layout field of
    // the id. Each element becomes the view class it names (a bare name from Android.Widget, Android.Views or Android.Webkit, else a
    // full class name, either case), with the id android:id names in Resource.Id and the layout parameters its parent makes of
    // android:layout_width and android:layout_height.
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private readonly Context context;

        public LayoutInflater(Context context) => this.context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>
        /// Given a root, Inflate in this stub returns the inflated view, unlike Android, which
        /// returns the root when the view is attached to it.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = Android.Runtime.ResourceDesignerAttribute.NameOf("Layout", resource)
                ?? throw new Android.Content.Res.Resources.NotFoundException($"Resource ID #0x{resource:x}");
            XElement layout;
            using (var stream = Android.Runtime.ResourceDesignerAttribute.Application.Assembly.GetManifestResourceStream($"layout/{name}.xml")
                ?? throw new Android.Content.Res.Resources.NotFoundException($"No layout file for {name}"))
                layout = XElement.Load(stream);
            var view = Create(layout, root);
            if (attachToRoot)
                root.AddView(view);
            return view;
        }

        private View Create(XElement element, ViewGroup parent)
        {
            var type = ViewType(element.Name.LocalName) ?? throw new InflateException($"Error inflating class {element.Name.LocalName}");
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(Android.Util.IAttributeSet) }) is ConstructorInfo withAttributes
                ? withAttributes.Invoke(new object[] { context, null })
                : Activator.CreateInstance(type, context));
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = Android.Runtime.ResourceDesignerAttribute.ValueOf("Id", id.Substring(id.IndexOf('/') + 1));
            if (parent != null)
                view.LayoutParameters = parent.GenerateLayoutParams(Dimension(element, "layout_width"), Dimension(element, "layout_height"));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Create(child, (ViewGroup)view));
            return view;
        }

        private int Dimension(XElement element, string attribute)
        {
            // A missing layout_width or layout_height counts as wrap_content in this stub, unlike
            // Android, which throws an error while inflating.
            var value = (string)element.Attribute(android + attribute) ?? "wrap_content";
            if (value == "match_parent" || value == "fill_parent")
                return ViewGroup.LayoutParams.MatchParent;
            if (value == "wrap_content")
                return ViewGroup.LayoutParams.WrapContent;
            return value.EndsWith("dp") ? (int)Math.Round(float.Parse(value.Substring(0, value.Length - 2), System.Globalization.CultureInfo.InvariantCulture) * context.Resources.DisplayMetrics.Density)
                : int.Parse(value.TrimEnd('p', 'x'), System.Globalization.CultureInfo.InvariantCulture);
        }

        private static Type ViewType(string name)
        {
            if (!name.Contains('.'))
                return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(prefix => typeof(View).Assembly.GetType(prefix + name)).FirstOrDefault(t => t != null);
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .Select(a => a.GetType(name, false, true)).FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t));
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private float x;
        private float y;

        private MotionEvent()
        {
        }

        public MotionEventActions Action { get; private set; }

        public float RawX => x;

        public float RawY => y;

        public int PointerCount => 1;

        public float GetX() => x;

        public float GetY() => y;

        /// <summary>
        /// The down time, event time and meta state are ignored in this stub, and RawX and RawY
        /// give the same coordinates as GetX and GetY rather than screen coordinates.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
            => new MotionEvent { Action = action, x = x, y = y };
    }

    public abstract class ViewOutlineProvider : Java.Lang.Object
    {
        public abstract void GetOutline(View view, Outline outline);
    }

    // Where frames go: a texture view's surface texture, or an image reader.
    public class Surface : Java.Lang.Object
    {
        public Surface(SurfaceTexture surfaceTexture) => SurfaceTexture = surfaceTexture;

        internal Surface(Android.Media.ImageReader reader) => Reader = reader;

        internal SurfaceTexture SurfaceTexture { get; }

        internal Android.Media.ImageReader Reader { get; }
    }

    public class TextureView : View
    {
        public TextureView(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context)
        {
        }

        public ISurfaceTextureListener SurfaceTextureListener { get; set; }

        public SurfaceTexture SurfaceTexture { get; private set; }

        public Matrix Transform { get; private set; } = new Matrix();

        public void SetTransform(Matrix transform) => Transform = transform;

        /// <summary>
        /// A new size reaches the listener in this stub only through OnSurfaceTextureAvailable on
        /// first layout; OnSurfaceTextureSizeChanged is never called, unlike Android, which calls
        /// it when the view's size changes.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom) => UpdateSurface();

        internal override void DispatchAttached(bool attached)
        {
            base.DispatchAttached(attached);
            UpdateSurface();
        }

        // As Android: the surface texture exists while the view is in a window and has a size, and its listener is told.
        private void UpdateSurface()
        {
            if (IsAttachedToWindow && SurfaceTexture == null && Width > 0 && Height > 0)
            {
                SurfaceTexture = new SurfaceTexture();
                SurfaceTextureListener?.OnSurfaceTextureAvailable(SurfaceTexture, Width, Height);
            }
            else if (!IsAttachedToWindow && SurfaceTexture != null)
            {
                SurfaceTextureListener?.OnSurfaceTextureDestroyed(SurfaceTexture);
                SurfaceTexture = null;
            }
        }

        public interface ISurfaceTextureListener : IJavaObject
        {
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);
            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);
            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);
            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }
    }

    // No sensor here: enabled or not, no orientation is reported.
    public abstract class OrientationEventListener : Java.Lang.Object
    {
        protected OrientationEventListener(Context context)
        {
        }

        protected OrientationEventListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void OnOrientationChanged(int orientation);

        /// <summary>
        /// Always false in this stub, unlike Android, which returns true on a device with an
        /// accelerometer.
        /// </summary>
        public bool CanDetectOrientation() => false;

        public virtual void Enable()
        {
        }

        public virtual void Disable()
        {
        }
    }

    public class ScaleGestureDetector : Java.Lang.Object
    {
        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener)
        {
        }

        public bool IsInProgress => false;
        public float ScaleFactor => 1;
        public float CurrentSpan => 0;
        public float PreviousSpan => 0;

        /// <summary>
        /// The event is ignored in this stub: its listener is never called and the gauges stay at a
        /// scale of 1, unlike Android.
        /// </summary>
        public bool OnTouchEvent(MotionEvent e) => true;

        public interface IOnScaleGestureListener : IJavaObject
        {
            bool OnScale(ScaleGestureDetector detector);
            bool OnScaleBegin(ScaleGestureDetector detector);
            void OnScaleEnd(ScaleGestureDetector detector);
        }

        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public virtual bool OnScale(ScaleGestureDetector detector) => false;
            public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;
            public virtual void OnScaleEnd(ScaleGestureDetector detector)
            {
            }
        }
    }

    public class GestureDetector : Java.Lang.Object
    {
        public GestureDetector(Context context, IOnGestureListener listener)
        {
        }

        /// <summary>
        /// The event is ignored in this stub and its listener is never called, unlike Android.
        /// </summary>
        public bool OnTouchEvent(MotionEvent e) => true;

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    // No keyboard here: showing or hiding it does nothing.
    public class InputMethodManager : Java.Lang.Object
    {
        public bool ShowSoftInput(View view, ShowFlags flags) => false;

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android
{
    // The platform's own resource ids (android.R).
    public static class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
        }

        public static class Color
        {
            public const int Transparent = 17170445;
        }

        public static class Attribute
        {
            public const int ColorAccent = 16843829;
            public const int ColorControlActivated = 16843818;
            public const int StateEnabled = 16842910;
        }

        public static class String
        {
            public const int Cancel = 17039360;
        }
    }
}
