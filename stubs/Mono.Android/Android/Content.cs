// Stands in for Mono.Android's Android.Content (+ .PM, .Res): the application's context with its folders under the data folder,
// intents, the content resolver's MediaStore files, the package manager and the resources of a 1080x1920 phone at density 2.625.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    // Every context reaches the one application: its package, resources, services and folders.
    public abstract class Context : Java.Lang.Object
    {
        public const string PowerService = "power";
        public const string InputMethodService = "input_method";
        public const string CameraService = "camera";
        public const string WindowService = "window";
        public const string LayoutInflaterService = "layout_inflater";

        /// <summary>
        /// A fixed name in this stub, the same for every context, whereas Android takes it from the
        /// installed package's manifest.
        /// </summary>
        public virtual string PackageName => "com.elteza.mobile.DocuManager";

        /// <summary>
        /// Every context shares the single Resources.System object in this stub; on Android,
        /// Resources.System holds only the framework's resources and a context's resources are the
        /// app's own.
        /// </summary>
        public virtual Resources Resources => Resources.System;

        public virtual AssetManager Assets => Resources.Assets;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Context ApplicationContext => Android.App.Application.Context;

        // /data/data/<package>/files and /cache on a phone.
        public virtual Java.IO.File FilesDir => new Java.IO.File(DataFolder.Sub("files"));

        public virtual Java.IO.File CacheDir => new Java.IO.File(DataFolder.Sub("cache"));

        // /sdcard/Android/data/<package>/files[/type] on a phone.
        public virtual Java.IO.File GetExternalFilesDir(string type)
            => new Java.IO.File(DataFolder.Sub(Path.Combine("sdcard", "Android", "data", PackageName, "files", type ?? string.Empty)));

        /// <summary>
        /// Only the power, input method and camera services exist in this stub; any other name
        /// gives null, WindowService and LayoutInflaterService included, which Android does
        /// provide.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => SystemServices.Get(name);

        // As on a phone, the activity is launched later, from the main looper.
        public virtual void StartActivity(Intent intent) => Android.App.ActivityStack.Post(intent);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        public ContextWrapper(Context baseContext) => BaseContext = baseContext;

        public Context BaseContext { get; protected internal set; }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000
    }

    public class Intent : Java.Lang.Object
    {
        public Intent()
        {
        }

        public Intent(string action) => Action = action;

        /// <summary>
        /// The context is ignored and Component keeps the activity's Type, where Android stores a
        /// component name made of the package and class names.
        /// </summary>
        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; set; }

        public Android.Net.Uri Data { get; private set; }

        public ActivityFlags Flags { get; private set; }

        // The activity class the intent names.
        public Type Component { get; }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    public class ContentValues : Java.Lang.Object
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void Put(string key, string value) => Values[key] = value;
    }

    // MediaStore's files: an inserted entry is a file <shared storage>/<relative path>/<display name>.
    public class ContentResolver : Java.Lang.Object
    {
        private readonly Dictionary<string, string> files = new Dictionary<string, string>();

        internal static ContentResolver Instance { get; } = new ContentResolver();

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            values.Values.TryGetValue(Android.Provider.MediaStore.IMediaColumns.DisplayName, out var name);
            if (string.IsNullOrEmpty(name) || !url.ToString().StartsWith("content://media/", StringComparison.Ordinal))
                return null;
            values.Values.TryGetValue(Android.Provider.MediaStore.IMediaColumns.RelativePath, out var relative);
            var folder = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, relative ?? Android.OS.Environment.DirectoryDownloads);
            Directory.CreateDirectory(folder);
            lock (files)
            {
                var uri = Android.Net.Uri.Parse($"{url}/{files.Count + 1}");
                files[uri.ToString()] = Path.Combine(folder, name);
                return uri;
            }
        }

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            lock (files)
            {
                if (!files.TryGetValue(uri.ToString(), out var path))
                    throw new FileNotFoundException(uri.ToString());
                return new FileStream(path, FileMode.Create, FileAccess.Write);
            }
        }
    }

    public enum DialogButtonType
    {
        Negative = -2,
        Neutral = -3,
        Positive = -1
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }

    internal static class SystemServices
    {
        private static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>
        {
            [Context.PowerService] = new PowerManager(),
            [Context.InputMethodService] = new Android.Views.InputMethods.InputMethodManager(),
            [Context.CameraService] = new Android.Hardware.Camera2.CameraManager(),
        };

        public static Java.Lang.Object Get(string name) => services.TryGetValue(name, out var service) ? service : null;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        Sensor = 4,
        FullSensor = 10
    }

    [Flags]
    public enum ConfigChanges
    {
        Locale = 4,
        Orientation = 128,
        ScreenSize = 1024,
        LayoutDirection = 8192
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    // The app's own package: no camera hardware here; the launcher activity is the one marked MainLauncher.
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCameraFlash = "android.hardware.camera.flash";

        internal static PackageManager Instance { get; } = new PackageManager();

        public bool HasSystemFeature(string name) => false;

        /// <summary>
        /// The packageName argument is ignored: any name gives the first MainLauncher activity
        /// found in the loaded assemblies, where Android returns null for a package that is not
        /// installed or has no launcher activity.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var launcher = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (System.Reflection.ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .FirstOrDefault(t => (Attribute.GetCustomAttribute(t, typeof(Android.App.ActivityAttribute)) as Android.App.ActivityAttribute)?.MainLauncher == true);
            return launcher == null ? null : new Intent(Android.App.Application.Context, launcher);
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
        Square = 3
    }

    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public class AssetManager : Java.Lang.Object
    {
    }

    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        public Configuration Configuration { get; } = new Configuration();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public AssetManager Assets { get; } = new AssetManager();

        // The platform's ids of the views its stand-ins build (android:id/<name>); no other resources are compiled here, so any other
        // name is unknown (0), as for a missing resource.
        public int GetIdentifier(string name, string defType, string defPackage)
            => name.StartsWith("android:id/") && Android.Widget.SearchView.PlatformIds.TryGetValue(name.Substring("android:id/".Length), out var id) ? id : 0;

        public class NotFoundException : Android.Util.AndroidException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }

        public int[][] States { get; }

        public int[] Colors { get; }

        public int DefaultColor => Colors.Length > 0 ? Colors[Colors.Length - 1] : 0;

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { Array.Empty<int>() }, new int[] { color });
    }
}

namespace Android.Runtime
{
    // Names the app's Resource class (as the generated Resource.designer.cs does); the runtime finds the app's resources through it.
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;

        public string FullName { get; }

        public bool IsApplication { get; set; }

        // The application's Resource class, from the loaded assemblies.
        internal static Type Application
            => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .Select(a => (Assembly: a, Designer: (ResourceDesignerAttribute)GetCustomAttribute(a, typeof(ResourceDesignerAttribute))))
                .Where(x => x.Designer?.IsApplication == true).Select(x => x.Assembly.GetType(x.Designer.FullName)).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("No application Resource class is loaded");

        // The name of a resource id of a kind (Layout, Id...) in the app's Resource class, or null.
        internal static string NameOf(string kind, int id)
            => Application.GetNestedType(kind)?.GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id)?.Name;

        internal static int ValueOf(string kind, string name)
            => (int)(Application.GetNestedType(kind)?.GetField(name)?.GetRawConstantValue()
                ?? throw new Android.Content.Res.Resources.NotFoundException($"No resource {kind}.{name}"));
    }
}
