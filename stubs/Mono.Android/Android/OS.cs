// Stands in for Mono.Android's Android.OS, Android.Net and Android.Provider: the main looper (the UI thread's queue, with its
// SynchronizationContext), bundles, build info, storage folders under the data folder, wake locks and handlers.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33
    }

    public static class Build
    {
        /// <summary>
        /// Fixed values in this stub: on a device, Build.Manufacturer, Model and VERSION report
        /// that device.
        /// </summary>
        public static string Manufacturer => "RentaNia";

        public static string Model => "Headless";

        // A phone on Android 13.
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }
    }

    // Storage as a phone lays it out, under the data folder: the shared storage is <data>/sdcard.
    public static class Environment
    {
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDownloads = "Download";

        /// <summary>
        /// Unlike Android, which returns the device's shared storage, this stub gives a folder
        /// under the data folder and creates it on each read.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(DataFolder.Sub("sdcard"));

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(Path.Combine(DataFolder.Sub("sdcard"), type ?? string.Empty));
    }

    // The data folder: RENTANIA_DATA, else ~/.local/share/RentaNia (what Xamarin.Essentials' stand-in uses too).
    internal static class DataFolder
    {
        public static string Root
        {
            get
            {
                var folder = System.Environment.GetEnvironmentVariable("RENTANIA_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "RentaNia");
                return folder;
            }
        }

        public static string Sub(string relative)
        {
            var folder = Path.Combine(Root, relative);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    [Flags]
    public enum WakeLockFlags
    {
        Partial = 1,
        Full = 26
    }

    public class PowerManager : Java.Lang.Object
    {
        /// <summary>
        /// The level, flags and tag are ignored; every lock is a plain counter.
        /// </summary>
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock();

        public class WakeLock : Java.Lang.Object
        {
            private int held;

            public bool IsHeld => held > 0;

            public void Acquire() => Interlocked.Increment(ref held);

            public void Release()
            {
                if (Interlocked.Decrement(ref held) < 0)
                    throw new Java.Lang.RuntimeException("WakeLock under-locked");
            }
        }
    }

    // The main looper runs posted work on the thread that pumps it (Instrumentation does), one item at a time, with its
    // SynchronizationContext current, so an await in an activity comes back to the "UI thread" as on a phone. Other loopers
    // (HandlerThread's) run their work on the thread pool, one item after the other.
    public class Looper : Java.Lang.Object
    {
        private readonly BlockingCollection<Action> queue;
        private Task background = Task.CompletedTask;
        private int pendingOperations;

        private Looper(bool main)
        {
            if (main)
            {
                queue = new BlockingCollection<Action>();
                SynchronizationContext = new LooperSynchronizationContext(this);
            }
        }

        [ThreadStatic]
        private static Looper current;

        public static Looper MainLooper { get; } = new Looper(true);

        // The looper whose work the calling thread is running (the main looper's while Instrumentation pumps it), else null.
        public static Looper MyLooper() => current;

        internal static Looper NewBackground() => new Looper(false);

        internal SynchronizationContext SynchronizationContext { get; }

        internal void Post(Action action)
        {
            if (queue == null)
                lock (this)
                    background = background.ContinueWith(_ => Run(action), TaskScheduler.Default);
            else
                queue.Add(action);
        }

        internal void PostDelayed(Action action, long delayMillis)
            => Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, delayMillis))).ContinueWith(_ => Post(action), TaskScheduler.Default);

        // Runs action on the calling thread as the looper's thread.
        internal void Run(Action action)
        {
            var previous = System.Threading.SynchronizationContext.Current;
            var previousLooper = current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            current = this;
            try
            {
                action();
            }
            finally
            {
                current = previousLooper;
                System.Threading.SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        // Pumps until no work is queued and no async void method started on the looper is still running.
        internal void RunUntilIdle(TimeSpan timeout)
        {
            var deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                while (queue.TryTake(out var action))
                    Run(action);
                if (Volatile.Read(ref pendingOperations) == 0 && queue.Count == 0)
                    return;
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    throw new TimeoutException("The main looper did not become idle");
                if (queue.TryTake(out var next, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50)))
                    Run(next);
            }
        }

        private sealed class LooperSynchronizationContext : System.Threading.SynchronizationContext
        {
            private readonly Looper looper;

            public LooperSynchronizationContext(Looper looper) => this.looper = looper;

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override void OperationStarted() => Interlocked.Increment(ref looper.pendingOperations);

            public override void OperationCompleted() => Interlocked.Decrement(ref looper.pendingOperations);

            public override System.Threading.SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// This stub always uses the main looper, unlike Android, where the no-argument Handler
        /// takes the calling thread's looper and throws when that thread has none.
        /// </summary>
        public Handler() : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper) => Looper = looper;

        public Looper Looper { get; }

        /// <summary>
        /// Always returns true, unlike Android, which returns false when the looper is quitting.
        /// </summary>
        public bool Post(Action action)
        {
            Looper.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.PostDelayed(action, delayMillis);
            return true;
        }
    }

    public class HandlerThread : Java.Lang.Object
    {
        public HandlerThread(string name) => Name = name;

        public string Name { get; }

        public Looper Looper { get; private set; }

        public void Start() => Looper = Looper.NewBackground();

        /// <summary>
        /// Only clears Looper; nothing is stopped, so work already posted still runs.
        /// </summary>
        public bool QuitSafely()
        {
            Looper = null;
            return true;
        }
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        /// <summary>
        /// No parsing is done, unlike Android's Uri.Parse: only ToString returns the text.
        /// </summary>
        public static Uri Parse(string uriString) => new StringUri(uriString);

        private sealed class StringUri : Uri
        {
            private readonly string text;

            public StringUri(string text) => this.text = text;

            public override string ToString() => text;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }

    public sealed class MediaStore
    {
        public interface IMediaColumns
        {
            const string DisplayName = "_display_name";
            const string MimeType = "mime_type";
            const string RelativePath = "relative_path";
        }

        public static class Files
        {
            public static Android.Net.Uri GetContentUri(string volumeName) => Android.Net.Uri.Parse($"content://media/{volumeName}/file");
        }
    }
}
