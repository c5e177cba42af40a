// Stands in for Xamarin.Google.Android.Material: the snackbar (its message is written to the log, as the user would read it) and the text input layout.
using System;
using System.Diagnostics;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private readonly string text;
        private string actionText;

        private Snackbar(View parent, string text, int duration)
        {
            this.text = text;
            Duration = duration;
            View = new FrameLayout(parent?.Context) { LayoutParameters = new FrameLayout.LayoutParams(-1, -2) };
        }

        public View View { get; }

        public int Duration { get; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        /// <summary>
        /// The click handler is dropped, unlike Material, whose action button calls it when tapped.
        /// </summary>
        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            actionText = text;
            return this;
        }

        /// <summary>
        /// Only writes the text to the trace, where Material shows the view on screen for Duration.
        /// </summary>
        public void Show() => Trace.WriteLine(actionText == null ? $"Snackbar: {text}" : $"Snackbar: {text} [{actionText}]");
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
        }

        public EditText EditText { get; private set; }
        public string Hint { get; set; }
        /// <summary>
        /// Setting an error leaves ErrorEnabled as it is, unlike Material, which turns it on for a
        /// non-empty error.
        /// </summary>
        public string Error { get; set; }
        public bool ErrorEnabled { get; set; }
        public bool HintEnabled { get; set; } = true;
        public bool HintAnimationEnabled { get; set; } = true;
        public ColorStateList DefaultHintTextColor { get; set; }
        public ColorStateList ErrorTextColor { get; private set; }
        public Typeface Typeface { get; set; }
        public int HintTextAppearance { get; private set; }

        public override void AddView(View child)
        {
            base.AddView(child);
            if (child is EditText editText)
                EditText = editText;
        }

        public void SetHintTextAppearance(int resId) => HintTextAppearance = resId;

        public void SetErrorTextColor(ColorStateList errorTextColor) => ErrorTextColor = errorTextColor;
    }

    public class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }
    }
}
