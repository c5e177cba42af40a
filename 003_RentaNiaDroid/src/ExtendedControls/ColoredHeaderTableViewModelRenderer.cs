/*
 * Restyles the rows of a Xamarin.Forms table on Android. GetView lets the base renderer build each
 * row, then hides that row's second child view. If the row's cell is exactly a TextCell, it treats
 * the row as a section header: it sets the header's height and text styling. Height and colors
 * come from the ColoredTableView that was captured in the constructor.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Text;
using RentaNia.Constants;
using RentaNia.Droid.CameraControl;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;
using Color = Xamarin.Forms.Color;
using TextAlignment = Android.Views.TextAlignment;
using Typeface = Android.Graphics.Typeface;
using VisualElement = Xamarin.Forms.VisualElement;
using View = Android.Views.View;
using ListView = Android.Widget.ListView;

namespace RentaNia.Droid.ExtendedControls
{
    public class ColoredHeaderTableViewModelRenderer : TableViewModelRenderer
    {
        readonly ColoredTableView coloredTableView;
        public ColoredHeaderTableViewModelRenderer(Context context, ListView listView, TableView view) : base(context, listView, view)
        {
            // The header branch below reads the separator flag and both header colors from this
            // field.
            coloredTableView = view as ColoredTableView;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var cell = base.GetView(position, convertView, parent);
            var coloredCell = GetCellForPosition(position);

            (cell as LinearLayout).GetChildAt(1).Visibility = ViewStates.Invisible;

            //Header text cells
            if (coloredCell.GetType() == typeof(TextCell))
            {
                // The header's text view is found by position: child 0 of the row, then that
                // child's child 1, then its child 0. This depends on the view tree the base
                // renderer builds.
                var textViewParentLayout = (LinearLayout)(cell as LinearLayout)?.GetChildAt(0);
                var textView = ((LinearLayout)textViewParentLayout?.GetChildAt(1))?.GetChildAt(0) as TextView;
                var layoutParam = textViewParentLayout.LayoutParameters;

                // A header with text gets the middle height. A blank header gets the huge height
                // when HugeSectionSeparator is set, and the minimum height otherwise.
                var listItemHeight = Convert.ToInt32(UIConstants.MinSeparatorHeight);
                if(!string.IsNullOrWhiteSpace(textView.Text))
                {
                    listItemHeight = Convert.ToInt32(UIConstants.MiddleSeparatorHeight);
                }
                else if(coloredTableView.HugeSectionSeparator)
                {
                    listItemHeight = Convert.ToInt32(UIConstants.HugeSeparatorHeight);
                }

                // Heights are in dp and are converted to pixels for the layout's context before
                // being assigned.
                layoutParam.Height = Convert.ToInt32(DpToPxHelper.DpToPx(listItemHeight, textViewParentLayout.Context));
                // Zero padding lets the whole assigned height belong to the colored header
                // background.
                textViewParentLayout.SetPadding(0, 0, 0, 0);

                textView.SetTextColor(coloredTableView.GroupHeaderColor.ToAndroid());
                // Dip units keep the header text at a fixed density-based size, so it does not
                // follow the user's font scale.
                textView.SetTextSize(ComplexUnitType.Dip, 13.0f);
                textViewParentLayout.SetBackgroundColor(coloredTableView.GroupHeaderBackgroundColor.ToAndroid());
            }
            return cell;
        }
    }
}
