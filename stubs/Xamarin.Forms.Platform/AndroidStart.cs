// Stands in for Xamarin.Forms.Platform.Android's Forms.Init(Context, Bundle[, Assembly]), its platform services' main thread (the main
// looper) and the Export* attributes it registers.
using System;
using System.Reflection;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Headless;

namespace Xamarin.Forms
{
    // The Android start: the headless platform start, then, as Forms.Init does on a phone, the renderers, cells, image source
    // handlers and fonts that the loaded assemblies export (Xamarin.Forms.Platform.Android's Platform creates renderers from them).
    public static partial class Forms
    {
        private static bool handlersRegistered;

        public static Android.Content.Context Context { get; private set; }

        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle) => Init(activity, bundle, null);

        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle, Assembly resourceAssembly)
        {
            Context = activity;
            Init();
            if (!(Device.PlatformServices is AndroidPlatformServices))
                Device.PlatformServices = new AndroidPlatformServices();
            lock (gate)
            {
                if (handlersRegistered)
                    return;
                Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute), typeof(ExportImageSourceHandlerAttribute), typeof(ExportFontAttribute) });
                handlersRegistered = true;
            }
        }
    }

    // The headless services with Android's main thread: on the main looper's thread, Device.BeginInvokeOnMainThread posts the action
    // to the looper, so it runs after the work in hand, as on a phone. From any other thread it runs at once, as headless: nothing
    // pumps the stand-in's looper but Instrumentation.
    internal sealed class AndroidPlatformServices : HeadlessPlatformServices
    {
        private readonly Android.OS.Handler handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);

        public override void BeginInvokeOnMainThread(Action action)
        {
            if (Android.OS.Looper.MyLooper() == Android.OS.Looper.MainLooper)
                handler.Post(action);
            else
                action();
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }

        public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportCellAttribute : HandlerAttribute
    {
        public ExportCellAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportImageSourceHandlerAttribute : HandlerAttribute
    {
        public ExportImageSourceHandlerAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
