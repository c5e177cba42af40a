/*
 * Lets a MultilineMaterialEntry show several lines on Android. It applies the element's LinesCount
 * when the element is set and each time that property changes.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using RentaNia.ExtendedControls;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;

namespace RentaNia.Droid.ExtendedControls
{
    public class MultilineMaterialEntryRenderer : MaterialEntryRenderer
    {
        public MultilineMaterialEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<MaterialEntry> elemChanged)
        {
            base.OnElementChanged(elemChanged);

            // Runs only when a new element is attached; detaching, which gives a null NewElement,
            // skips it.
            if (elemChanged.NewElement != null)
            {
                SetLinesCount();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs eventArg)
        {
            base.OnElementPropertyChanged(sender, eventArg);

            if (eventArg.PropertyName == MultilineMaterialEntry.LinesCountProperty.PropertyName)
            {
                SetLinesCount();
            }
        }

        void SetLinesCount()
        {
            var entry = (MultilineMaterialEntry)Element;
            // A LinesCount of 1 or less leaves the EditText unchanged; nothing here removes the
            // multiline flag once it is set.
            if (entry.LinesCount > 1)
            {
                // OR-ing the flag in keeps the input type bits that are already set.
                EditText.InputType |= Android.Text.InputTypes.TextFlagMultiLine;
                EditText.SetMaxLines(entry.LinesCount);

                // Marks the EditText as a scroll container, so its text can scroll within the
                // maximum number of lines.
                EditText.SetScrollContainer(true);
            }
        }
    }
}
