/*
 * Replaces the Android renderer of every SwitchCell: the base renderer builds the cell, then the
 * right padding is set to 32 raw pixels and the label is restyled as black text at 17 dip.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RentaNia.ExtendedControls;
using RentaNia.Droid.ExtendedControls;

[assembly: ExportRenderer(typeof(SwitchCell), typeof(ExtendedSwitchCellRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class ExtendedSwitchCellRenderer : SwitchCellRenderer
    {
        protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
        {
            Android.Views.View cellCore = base.GetCellCore(item, convertView, parent, context);
            cellCore.SetPadding(cellCore.PaddingLeft, cellCore.PaddingTop, 32, cellCore.PaddingBottom);
            // This relies on the base layout: the root is a LinearLayout whose second child is a
            // LinearLayout holding the label TextView first. Any other structure makes these casts
            // or the calls below fail.
            TextView textView = (TextView)((Android.Widget.LinearLayout)((Android.Widget.LinearLayout)cellCore).GetChildAt(1)).GetChildAt(0);
            textView.SetTextColor(Xamarin.Forms.Color.Black.ToAndroid());
            textView.SetTextSize(ComplexUnitType.Dip, 17);
            return cellCore;
        }
    }
}
