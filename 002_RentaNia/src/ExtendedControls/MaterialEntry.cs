/*
 * Extends the Xamarin.Forms Entry with bindable styling and validation-state values: error text
 * and its size, error, underline, cursor and active-placeholder colours, a floating-hint switch,
 * an error flag and a regex string. Each wrapper property reads and writes through its static
 * BindableProperty, so values can come from XAML, styles or bindings, and every one is registered
 * with TwoWay as its default mode. Only ErrorText has a change callback, which asks the control to
 * be measured again. ErrorImageSource and ErrorDisplay are plain CLR properties with no binding
 * support.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class MaterialEntry : Entry
    {
        /// <summary>
        /// Defaults to null; the callback runs only when the stored value actually changes.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create("ErrorText", typeof(string), typeof(MaterialEntry), null, BindingMode.TwoWay, 
          propertyChanged: ErrorText_PropertyChanged);
        /// <summary>
        /// The getter casts to float, so the stored value must be a float, as the 12f default is.
        /// </summary>
        public float ErrorTextSize
        {
            get => (float)GetValue(ErrorTextSizeProperty);
            set => SetValue(ErrorTextSizeProperty, value);
        }       
        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }
        public Color ErrorColor
        {
            get => (Color)GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }
        public Color UnderlineColor
        {
            get => (Color)GetValue(UnderlineColorProperty);
            set => SetValue(UnderlineColorProperty, value);
        }
        public bool FloatingHintEnabled
        {
            get => (bool)GetValue(FloatingHintEnabledProperty);
            set => SetValue(FloatingHintEnabledProperty, value);
        }
        public Color ActivePlaceholderColor
        {
            get => (Color)GetValue(ActivePlaceholderColorProperty);
            set => SetValue(ActivePlaceholderColorProperty, value);
        }
        /// <summary>
        /// Defaults to false; nothing in this class sets it, so callers or bindings decide when the
        /// entry is in error.
        /// </summary>
        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }
        public string ErrorImageSource { get; set; }
        public Color CursorColor
        {
            get => (Color)GetValue(CursorColorProperty);
            set => SetValue(CursorColorProperty, value);
        }
        /// <summary>
        /// Only stored here; no code in this class evaluates the expression.
        /// </summary>
        public string RegexExpressionString
        {
            get => (string)GetValue(RegexExpressionStringProperty);
            set => SetValue(RegexExpressionStringProperty, value);
        }
        public ErrorDisplay ErrorDisplay { get; set; }

        /// <summary>
        /// Floating hint is on unless turned off.
        /// </summary>
        public static readonly BindableProperty FloatingHintEnabledProperty = BindableProperty.Create("FloatingHintEnabled", typeof(bool), typeof(MaterialEntry), true, BindingMode.TwoWay);
        /// <summary>
        /// This and the next three colour properties all default to Color.Accent.
        /// </summary>
        public static readonly BindableProperty ActivePlaceholderColorProperty = BindableProperty.Create("ActivePlaceholderColor", typeof(Color), typeof(MaterialEntry), Color.Accent, BindingMode.TwoWay);
        public static readonly BindableProperty IsErrorProperty = BindableProperty.Create("IsError", typeof(bool), typeof(MaterialEntry), false, BindingMode.TwoWay);
        public static readonly BindableProperty CursorColorProperty = BindableProperty.Create("CursorColor", typeof(Color), typeof(MaterialEntry), Color.Accent, BindingMode.TwoWay);
        public static readonly BindableProperty ErrorColorProperty = BindableProperty.Create("ErrorColor", typeof(Color), typeof(MaterialEntry), Color.Accent, BindingMode.TwoWay);
        public static readonly BindableProperty UnderlineColorProperty = BindableProperty.Create("UnderlineColor", typeof(Color), typeof(MaterialEntry), Color.Accent, BindingMode.TwoWay);
        public static readonly BindableProperty RegexExpressionStringProperty = BindableProperty.Create("RegexExpressionString", typeof(string), typeof(MaterialEntry), null, BindingMode.TwoWay);
        /// <summary>
        /// The default is written as 12f because it must match the declared float type; a plain 12
        /// would be an int.
        /// </summary>
        public static readonly BindableProperty ErrorTextSizeProperty = BindableProperty.Create("ErrorTextSize", typeof(float), typeof(MaterialEntry), 12f, BindingMode.TwoWay);

        /// <summary>
        /// Static because BindableProperty callbacks are shared; the type check recovers the
        /// instance before acting.
        /// </summary>
        private static void ErrorText_PropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is MaterialEntry materialEntry)
            {
                // Forces a new size request, so showing or clearing a message can change the
                // control's height.
                materialEntry.InvalidateMeasure();
            }
        }
    }
}
