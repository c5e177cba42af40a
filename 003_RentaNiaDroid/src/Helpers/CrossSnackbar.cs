/*
 * Shows a long snackbar over the current activity's content view, restyled with dp-based margins,
 * a flat light-blue background and white text, plus an optional action button. Any exception while
 * building or showing it is logged and swallowed, so ShowMessage never throws to its caller.
 * SnackBarAnimationTime reports a millisecond figure matching the duration used here.
 */
using System;
using AndroidX.Core.Content;
using Plugin.CurrentActivity;
using Google.Android.Material.Snackbar;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using MvvmCross.Logging;
using RentaNia.Constants;
using CrossCutting.Interfaces;
using Android.Views;
using Snackbar = Google.Android.Material.Snackbar.Snackbar;

namespace RentaNia.Droid.Helpers
{
    public class CrossSnackbar : ICrossSnackbar
    {
        private readonly IMvxLog log;

        /// <summary>
        /// Duration passed to Snackbar.Make; SnackBarAnimationTime derives its value from this
        /// field.
        /// </summary>
        private readonly int snackBarLenght = Snackbar.LengthLong;

        public CrossSnackbar(IMvxLog log)
        {
            this.log = log;
          
        }

        /// <summary>
        /// With LengthLong as set above this returns 3500; any other duration would give 2000. The
        /// figure is fixed here, not read from the Snackbar.
        /// </summary>
        public int SnackBarAnimationTime
        {
            get { return snackBarLenght == Snackbar.LengthLong ? 3500 : 2000; }
        }

        public void ShowMessage(string message, bool isAboveFloatingButton, string actionText = null, Action<object> action = null)
        {
            try
            {
                var activity = CrossCurrentActivity.Current.Activity;
             
                var snackbar = Snackbar.Make(activity.FindViewById(Android.Resource.Id.Content), message, snackBarLenght);
                // The margins and colors are only applied when the snackbar view uses FrameLayout
                // parameters; otherwise the default look is kept.
                var layoutParams = snackbar.View.LayoutParameters as FrameLayout.LayoutParams;
                if (layoutParams != null)
                {
                    // Above a floating button the bottom margin uses SnackBarBottomMargin;
                    // otherwise the side margin is reused at the bottom.
                    var bottomMargin = isAboveFloatingButton
                        ? ConvertDpToPixel(UIConstants.SnackBarBottomMargin, activity)
                        : ConvertDpToPixel(UIConstants.SnackBarSidesMargin, activity);
                    var sideMargin = ConvertDpToPixel(UIConstants.SnackBarSidesMargin, activity);
                    layoutParams.BottomMargin = bottomMargin;
                    layoutParams.LeftMargin = sideMargin;
                    layoutParams.RightMargin = sideMargin;
                    snackbar.View.Elevation = 0;
                    // Reassigning LayoutParameters makes the view pick up the changed margins.
                    snackbar.View.LayoutParameters = layoutParams;
                    snackbar.View.SetBackgroundColor(new Color(ContextCompat.GetColor(activity, Resource.Color.lightBlue)));
                    (snackbar.View.FindViewById(Resource.Id.snackbar_text) as TextView)?.SetTextColor(Color.White);
                }
                if(actionText != null && action != null)
                {
                    // The action is attached only when both text and callback are given; either
                    // one alone is ignored.
                    snackbar.SetAction(actionText, action);
                }

                snackbar.Show();
            }
            catch (Exception ex)
            {
                log.ErrorException(nameof(CrossSnackbar), ex);
            }
        }

        private int ConvertDpToPixel(int dp, Context context)
        {
            // Example: 16 dp at density 2.75 gives 44 px; the cast truncates, so 10 dp at 2.75
            // gives 27 px, not 28.
            return (int)(dp * context.Resources.DisplayMetrics.Density);
        }
    }
}
