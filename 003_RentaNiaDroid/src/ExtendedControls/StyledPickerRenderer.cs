/*
 * Renderer for StyledPicker that replaces the stock picker dialog with its own AlertDialog, using
 * a custom title view and a full-width styled Cancel button. It removes the underline when
 * IsUnderlined is false and resizes the element to fit the selected text. A tap or focus request
 * reaches OnClick, which builds and shows a dialog only if none is open. Picking an item writes
 * SelectedIndex back to the element. Any dismissal clears IsFocused and disposes the dialog, so
 * the next click builds a new one.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using RentaNia.Droid.CameraControl;
using RentaNia.Droid.ExtendedControls;
using RentaNia.ExtendedControls;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Color = Xamarin.Forms.Color;
using TextChangedEventArgs = Android.Text.TextChangedEventArgs;
using Rect = Android.Graphics.Rect;

[assembly: ExportRenderer(typeof(StyledPicker), typeof(StyledPickerRenderer))]

namespace RentaNia.Droid.ExtendedControls
{
    public class StyledPickerRenderer : Xamarin.Forms.Platform.Android.AppCompat.PickerRenderer, IPickerRenderer
    {
        /// <summary>
        /// Sizes below are in dp and converted to pixels with DpToPxHelper against the current
        /// activity.
        /// </summary>
        const int TitleFontSize = 20;
        const int ButtonFontSize = 16;
        const int TitleWidth = 40;
        const int LeftPadding = 24;
        const int TopBottomPadding = 19;

        public StyledPickerRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Non-null only while a dialog is open, which lets OnClick ignore repeated taps.
        /// </summary>
        AlertDialog dialog;

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (Element != null && Control != null)
            {
                var styledPicker = (StyledPicker)Element;
                // Copies the Android-specific title into Title, which CreateTitleView later shows.
                Element.Title = styledPicker.AndroidDialogTitle;
                Control.Hint = string.Empty;
                Control.SetPadding(0, 0, 0, 0);
                Control.TextChanged += OnControlTextChanged;
                if (!styledPicker.IsUnderlined)
                {
                    // A zero-width transparent stroke replaces the default background, which
                    // removes the underline.
                    var gd = new Android.Graphics.Drawables.GradientDrawable();
                    gd.SetStroke(0, Android.Graphics.Color.Transparent);
                    Control.SetBackground(gd);
                }
            }
        }

        void IPickerRenderer.OnClick()
        {
            if (dialog == null)
            {
                var model = Element;
                var styledPickerElement = model as StyledPicker;

                if (styledPickerElement != null)
                {
                    // The builder is disposed once the dialog is created, and the dialog outlives
                    // it.
                    using (AlertDialog.Builder builder = new AlertDialog.Builder(Context))
                    {
                        builder.SetCustomTitle(
                            CreateTitleView(styledPickerElement, CrossCurrentActivity.Current.Activity));

                        string[] items = ((Picker)styledPickerElement).Items.ToArray();

                        // e.Which is the tapped row's index, which matches SelectedIndex because
                        // items are listed in Items order.
                        builder.SetItems(items, (s, e) =>
                        {
                            ((IElementController)styledPickerElement)
                                .SetValueFromRenderer(Picker.SelectedIndexProperty, e.Which);
                        });

                        // The Cancel handler is empty, so cancelling just dismisses the dialog and
                        // leaves the selection unchanged.
                        builder.SetNegativeButton((int)Android.Resource.String.Cancel, (o, args) => { });

                        ((IElementController)Element).SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedPropertyKey, true);
                        dialog = builder.Create();
                    }

                    dialog.SetCanceledOnTouchOutside(true);

                    // Runs for every dismissal path: item choice, Cancel, or a touch outside.
                    // Nulling the field re-enables OnClick.
                    dialog.DismissEvent += (sender, args) =>
                    {
                        ((IElementController)Element)?.SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedPropertyKey, false);
                        dialog?.Dispose();
                        dialog = null;
                    };

                    dialog.Show();

                    // AlertDialog creates its buttons only once shown, so the Cancel button can be
                    // styled only after Show.
                    UpdateCancelButton(styledPickerElement);
                }
            }
        }

        private TextView CreateTitleView(StyledPicker styledPicker, Activity activity)
        {
            var titleView = new TextView(Context);
            titleView.SetTextColor(Color.Black.ToAndroid());
            titleView.SetBackgroundColor(styledPicker.AndroidTitleBackgroundColor.ToAndroid());
            titleView.SetTextSize(Android.Util.ComplexUnitType.Dip, TitleFontSize);
            titleView.Typeface = Typeface.DefaultBold;
            titleView.Text = ((Picker)styledPicker).Title;
            titleView.SetWidth(DpToPxHelper.DpToPx(TitleWidth, activity));
            titleView.SetPadding(DpToPxHelper.DpToPx(LeftPadding, activity),
                DpToPxHelper.DpToPx(TopBottomPadding, activity), 
                0,
                DpToPxHelper.DpToPx(TopBottomPadding, activity));

            return titleView;
        }

        private void UpdateCancelButton(StyledPicker styledPicker)
        {
            var cancelButton = dialog.GetButton((int)DialogButtonType.Negative);
            cancelButton.SetBackgroundColor(styledPicker.AndroidButtonBackgroundColor.ToAndroid());
            cancelButton.SetTextColor(Color.White.ToAndroid());
            cancelButton.SetTextSize(Android.Util.ComplexUnitType.Dip, ButtonFontSize);
            cancelButton.SetAllCaps(false);
            cancelButton.Typeface = Typeface.DefaultBold;
            cancelButton.SetMinWidth(0);

            // -1 and -2 are match-parent and wrap-content, so Cancel spans the dialog's full width
            // once its parent's padding is cleared.
            LinearLayout.LayoutParams cancelButtonLayoutParams = new LinearLayout.LayoutParams(-1, -2);
            cancelButton.LayoutParameters = cancelButtonLayoutParams;
            ((Android.Views.View)cancelButton.Parent).SetPadding(0, 0, 0, 0);
        }

        private void OnControlTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Control.Text))
            {
                double width = Element.Width;
                // Native pixels per Forms unit. For example, a MeasuredWidth of 300 with an
                // Element.Width of 100 gives 3.
                double mWidth = Control.MeasuredWidth / width;
                var bounds = new Rect();
                Control.Paint.GetTextBounds(Control.Text, 0, Control.Text.Length, bounds);
                // Converts the text width back to Forms units plus 1. With 150 px of text at 3 px
                // per unit, that gives 51. Non-positive results are skipped.
                var size = bounds.Width() / mWidth + 1;
                if (size > 0)
                {
                    Element.WidthRequest = size;
                }
            }
        }

        protected override void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            base.OnFocusChangeRequested(sender, e);
            if (e.Focus && Control != null)
            {
                // Simulates a tap on the native control so a programmatic focus request opens the
                // dialog the same way a user tap does.
                Control.PerformClick();
            }
        }
    }
}
