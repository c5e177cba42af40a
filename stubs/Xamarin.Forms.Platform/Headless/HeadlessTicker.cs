// Stands in for the platform's animation ticker: no frames to draw, so every animation jumps to its end at once.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    public class HeadlessTicker : Ticker
    {
        // Forms finishes animations at once when the system has animations off (as with Android's animator scale 0).
        public override bool SystemEnabled => false;

        protected override void EnableTimer() => SendFinish();

        protected override void DisableTimer()
        {
        }
    }
}
