/*
 * Xamarin.Forms effect, exported as DocuManager.ButtonShadowEffect, that finds the element's
 * ShadowEffect when attached to an Android Button and turns it into a native elevation with an
 * oval shadow outline. Exceptions during attach are written to the console rather than thrown, and
 * detaching leaves the settings in place.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using RentaNia;
using RentaNia.Droid.Effects;
using RentaNia.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;

[assembly: ResolutionGroupName("DocuManager")]
[assembly: ExportEffect(typeof(ButtonShadowEffect), "ButtonShadowEffect")]


namespace RentaNia.Droid.Effects
{
	public class ButtonShadowEffect : PlatformEffect
	{
		protected override void OnAttached()
		{
            try
            {
                var control = Control as Android.Widget.Button;
                var effect = (ShadowEffect)Element.Effects.FirstOrDefault(e => e is ShadowEffect);

                if (effect != null)
                {
                    var radius = effect.Radius;
                    control.Elevation = radius;
                    // Adds the average of the two distances on top of the elevation. For example,
                    // 4 and 6 give 5.
                    control.TranslationZ = (effect.DistanceX + effect.DistanceY) / 2;
                    // Removes the button's state animator, which would otherwise reset elevation
                    // and translationZ on press.
                    control.StateListAnimator = null;
                    control.OutlineProvider = new ShadowOutlineProvider();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        protected override void OnDetached()
        {
            
        }
    }

    /// <summary>
    /// Shapes the shadow as the ellipse inscribed in the view's current width and height.
    /// </summary>
    public class ShadowOutlineProvider : ViewOutlineProvider
    {
        public override void GetOutline(Android.Views.View view, Outline outline)
        {
            outline.SetOval(0, 0, view.Width, view.Height);
        }
    }
}
