// Stands in for the phone's side of Device.OpenUri and QuitApplication: what was asked is kept here.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms.Platform.Headless
{
    public static class HeadlessPlatform
    {
        private static readonly List<Uri> openedUris = new List<Uri>();

        public static event EventHandler<Uri> UriOpened;

        public static event EventHandler QuitRequested;

        public static IReadOnlyList<Uri> OpenedUris
        {
            get
            {
                lock (openedUris)
                    return openedUris.ToArray();
            }
        }

        internal static void RecordOpenedUri(Uri uri)
        {
            lock (openedUris)
                openedUris.Add(uri);
            UriOpened?.Invoke(null, uri);
        }

        internal static void RequestQuit() => QuitRequested?.Invoke(null, EventArgs.Empty);
    }
}
