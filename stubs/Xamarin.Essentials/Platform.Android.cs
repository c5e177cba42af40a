// Stands in for Xamarin.Essentials' Android Init: nothing here needs the activity.
namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }
    }
}
