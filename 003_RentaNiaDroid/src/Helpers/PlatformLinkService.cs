/*
 * Implements the shared link-service interface on Android by returning a fixed Google Play store
 * page address.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using CrossCutting.Interfaces;

namespace RentaNia.Droid.Helpers
{
    public class PlatformLinkService : IPlatformLinkService
    {
        public string StoreLink => "https://play.google.com/store/apps/details?id=com.elteza.mobile.DocuManager";
    }
}
