/*
 * Holds shadow radius, colour and X/Y offset as plain properties for the platform effect resolved
 * through the base ID.
 */
using Xamarin.Forms;

namespace RentaNia.Effects
{
    public class ShadowEffect : RoutingEffect
    {
        public float Radius { get; set; }
        public Color Color { get; set; }
        public float DistanceX { get; set; }
        public float DistanceY { get; set; }

        public ShadowEffect() : base("DocuManager.ButtonShadowEffect")
        {
        }
    }
}
