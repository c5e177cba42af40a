// Stands in for Xamarin.Forms.Platform.Android's Forms.Init: the headless platform start.
using System;
using System.Collections.Generic;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Headless;

namespace Xamarin.Forms
{
    // Init makes Application, pages, XAML, styles, bindings and navigation work without a device.
    // The "main thread" is whichever thread calls: Device.BeginInvokeOnMainThread runs its action at
    // once, so work handed to it is done when the call returns (deterministic for tests). The Android start (AndroidStart.cs) posts it
    // to the main looper instead when called on the looper's thread.
    public static partial class Forms
    {
        private static readonly object gate = new object();

        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            lock (gate)
            {
                if (IsInitialized)
                    return;
                Device.PlatformServices = new HeadlessPlatformServices();
                Device.Info = new HeadlessDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlags(new List<string>());
                Device.SetFlowDirection(FlowDirection.LeftToRight);
                DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResourcesProvider>();
                // As the Android start does: the [assembly: Dependency] and [assembly: ExportEffect] of the loaded assemblies (no renderers here).
                Registrar.RegisterAll(new[] { typeof(ExportFontAttribute) });
                IsInitialized = true;
            }
        }

        // What FormsAppCompatActivity.LoadApplication does on a phone: hosts the app and starts it.
        public static HeadlessApplicationHost LoadApplication(Application application)
        {
            Init();
            var host = new HeadlessApplicationHost(application);
            host.Start();
            return host;
        }
    }
}
