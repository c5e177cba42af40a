// Stands in for Rg.Plugins.Popup's Android Init: the popup stack needs no activity here.
namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Android.Content.Context context, Android.OS.Bundle bundle)
        {
        }
    }
}
