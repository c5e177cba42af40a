// Stands in for Mono.Android's Android.App: the application, activities with their lifecycle (run on the main looper, launched
// from intents as the system does), Instrumentation to drive them from outside (what a launcher or a test does), and dialogs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private static readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        // The process's start, as Xamarin.Android's runtime does it: .NET's personal folder (SpecialFolder.Personal/MyDocuments)
        // is the application's files folder, and the app's assemblies (those it ships with) are loaded up front, so that Forms.Init
        // finds the renderers and effects each exports.
        static Application()
        {
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataFolder.Sub("files"));
            foreach (var file in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    System.Reflection.Assembly.Load(System.Reflection.AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                    // Not a managed assembly.
                }
            }
            Context = new Application();
        }

        // The application's context (the process has one application).
        public static Context Context { get; }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Add(callback);
        }

        internal static void Notify(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] current;
            lock (callbacks)
                current = callbacks.ToArray();
            foreach (var callback in current)
                call(callback);
        }

        public interface IActivityLifecycleCallbacks : Android.Runtime.IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public int ThemeResId { get; private set; }

        public virtual void SetTheme(int resid) => ThemeResId = resid;
    }

    public class Activity : ContextThemeWrapper
    {
        private Window window;

        public Activity()
        {
            BaseContext = Android.App.Application.Context;
        }

        public Intent Intent { get; set; }

        public Application Application => (Application)Android.App.Application.Context;

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public Window Window => window ??= new Window(this);

        public IWindowManager WindowManager { get; } = new WindowManagerImpl();

        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        /// <summary>
        /// Empty in this stub, so the layout id is neither inflated nor shown and the window's
        /// content stays as it was; Android inflates the layout and makes it the activity's
        /// content.
        /// </summary>
        public virtual void SetContentView(int layoutResID)
        {
        }

        public virtual void SetContentView(View view)
        {
            var content = (ViewGroup)Window.DecorView;
            content.RemoveAllViews();
            content.AddView(view);
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        // The system destroys a finished activity once it is no longer in front.
        public virtual void Finish()
        {
            IsFinishing = true;
            ActivityStack.Finished(this);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        internal bool NoHistory => (Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute)) as ActivityAttribute)?.NoHistory == true
            || (Intent?.Flags & ActivityFlags.NoHistory) != 0;

        internal void PerformCreate(Bundle bundle)
        {
            OnCreate(bundle);
            Android.App.Application.Notify(c => c.OnActivityCreated(this, bundle));
        }

        internal void PerformStart()
        {
            OnStart();
            Android.App.Application.Notify(c => c.OnActivityStarted(this));
        }

        internal void PerformResume()
        {
            OnResume();
            ActivityStack.Resumed = this;
            Android.App.Application.Notify(c => c.OnActivityResumed(this));
        }

        internal void PerformPause()
        {
            OnPause();
            if (ActivityStack.Resumed == this)
                ActivityStack.Resumed = null;
            Android.App.Application.Notify(c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            OnStop();
            Android.App.Application.Notify(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
            Android.App.Application.Notify(c => c.OnActivityDestroyed(this));
        }

        private sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    // The system's side: launches an activity for an intent on the main looper, pausing the one in front and stopping it after.
    internal static class ActivityStack
    {
        public static Activity Resumed { get; set; }

        public static event Action<Activity> Launched;

        public static void Post(Intent intent) => Looper.MainLooper.Post(() => Launch(intent));

        public static Activity Launch(Intent intent)
        {
            if (intent?.Component == null)
            {
                // An implicit intent (settings, a browser...): no other app here, so it is only logged.
                System.Diagnostics.Trace.WriteLine($"Intent {intent?.Action} {intent?.Data} has no activity here");
                return null;
            }
            var previous = Resumed;
            previous?.PerformPause();
            // Only the intent's component and the NoHistory flag count here: ClearTop, SingleTop,
            // NewTask and the attribute's LaunchMode are ignored, so every launch creates a new
            // instance on top, where Android may reuse or clear activities for those flags.
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Launched?.Invoke(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null)
            {
                previous.PerformStop();
                if (previous.NoHistory || previous.IsFinishing)
                    previous.PerformDestroy();
            }
            return activity;
        }

        public static void Finished(Activity activity)
        {
            if (activity != Resumed && !activity.IsDestroyed)
                Looper.MainLooper.Post(() =>
                {
                    if (!activity.IsDestroyed)
                        activity.PerformDestroy();
                });
        }
    }

    // Drives activities from outside as Android's test instrumentation does; every call runs on the main looper.
    public class Instrumentation : Java.Lang.Object
    {
        private static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(120);

        public Context TargetContext => Application.Context;

        // Launches the activity the intent names (Create, Start, Resume) and waits until the app is idle.
        public Activity StartActivitySync(Intent intent)
        {
            Activity activity = null;
            Looper.MainLooper.Run(() => activity = ActivityStack.Launch(intent));
            WaitForIdleSync();
            return activity;
        }

        // Runs what the main looper has to do (activities started meanwhile, awaits in activities) until nothing is left.
        public void WaitForIdleSync() => Looper.MainLooper.RunUntilIdle(IdleTimeout);

        public void RunOnMainSync(Action runner) => Looper.MainLooper.Run(runner);

        public void CallActivityOnCreate(Activity activity, Bundle icicle) => Looper.MainLooper.Run(() => activity.PerformCreate(icicle));
        public void CallActivityOnStart(Activity activity) => Looper.MainLooper.Run(activity.PerformStart);
        public void CallActivityOnResume(Activity activity) => Looper.MainLooper.Run(activity.PerformResume);
        public void CallActivityOnPause(Activity activity) => Looper.MainLooper.Run(activity.PerformPause);
        public void CallActivityOnStop(Activity activity) => Looper.MainLooper.Run(activity.PerformStop);
        public void CallActivityOnDestroy(Activity activity) => Looper.MainLooper.Run(activity.PerformDestroy);

        // Catches the activities of a class (full or short name) as they are launched.
        public ActivityMonitor AddMonitor(string cls, ActivityResult result, bool block) => new ActivityMonitor(cls);

        public class ActivityResult : Java.Lang.Object
        {
        }

        public class ActivityMonitor : Java.Lang.Object
        {
            private readonly string cls;

            internal ActivityMonitor(string cls)
            {
                this.cls = cls;
                ActivityStack.Launched += OnLaunched;
            }

            public int Hits { get; private set; }

            public Activity LastActivity { get; private set; }

            private void OnLaunched(Activity activity)
            {
                var type = activity.GetType();
                if (type.FullName != cls && type.Name != cls)
                    return;
                LastActivity = activity;
                Hits++;
            }
        }
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) => Context = context;

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        /// <summary>
        /// Only the flag changes in this stub: nothing is displayed and no shown event is raised,
        /// unlike Android, which opens the dialog's window.
        /// </summary>
        public void Show() => IsShowing = true;

        public void Dismiss()
        {
            IsShowing = false;
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, Android.Widget.Button> buttons = new Dictionary<int, Android.Widget.Button>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        public Android.Widget.Button GetButton(int whichButton)
        {
            // Any id gets a button in this stub, created on first request and then reused; Android
            // returns null for a button the dialog does not have.
            if (!buttons.TryGetValue(whichButton, out var button))
            {
                // A dialog's buttons sit in its button bar.
                buttons[whichButton] = button = new Android.Widget.Button(Context);
                new Android.Widget.LinearLayout(Context).AddView(button);
            }
            return button;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;

            public Builder(Context context) => this.context = context;

            /// <summary>
            /// SetCustomTitle, SetItems and both SetNegativeButton overloads ignore their arguments
            /// here, so Create gives a bare dialog with no title view, items or button handlers;
            /// Android's builder applies all of them.
            /// </summary>
            public Builder SetCustomTitle(View customTitleView) => this;

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => this;

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => this;

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => this;

            public AlertDialog Create() => new AlertDialog(context);
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context) : base(context)
        {
        }
    }
}
