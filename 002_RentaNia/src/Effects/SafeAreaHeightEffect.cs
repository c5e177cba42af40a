/*
 * Routing effect that resolves to the platform effect registered under the ID passed to base.
 */
using Xamarin.Forms;

namespace RentaNia.Effects
{
    public class SafeAreaHeightEffect : RoutingEffect
    {
        public SafeAreaHeightEffect() : base("DocuManager.SafeAreaHeightEffect")
        {
        }
    }
}
