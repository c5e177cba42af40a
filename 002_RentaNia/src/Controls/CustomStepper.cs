/*
 * A stepper built from an Entry between two buttons. The entry's Text and MaxLength are bound to
 * this control itself, so typing writes Text, and the buttons write Text through Step. Changes to
 * Text or MaxValue both run OnValueChanged, which recomputes IsError. MaxLength limits only what
 * is typed, not what Step writes.
 */
using Xamarin.Forms;

namespace RentaNia.Controls
{
    /// <summary>
    /// A number entry between a minus and a plus button: the buttons step Text by one within
    /// 1..MaxValue, the entry takes up to MaxLength digits, and IsError tells whether Text is not a
    /// whole number in that range.
    /// </summary>
    public class CustomStepper : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomStepper), null, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create(nameof(MaxValue), typeof(int), typeof(CustomStepper), int.MaxValue, propertyChanged: OnValueChanged);

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(CustomStepper), int.MaxValue);

        public static readonly BindableProperty IsErrorProperty =
            BindableProperty.Create(nameof(IsError), typeof(bool), typeof(CustomStepper), false);

        private readonly Entry entry;

        public CustomStepper()
        {
            entry = new Entry { Keyboard = Keyboard.Numeric, HorizontalTextAlignment = TextAlignment.Center, WidthRequest = 80 };
            // With this control as the source, edits in the entry flow into Text and, in turn,
            // into whatever Text is bound to on the page.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), source: this));
            entry.SetBinding(Entry.MaxLengthProperty, new Binding(nameof(MaxLength), source: this));
            var minus = new Button { Text = "-", Command = new Command(() => Step(-1)) };
            var plus = new Button { Text = "+", Command = new Command(() => Step(1)) };
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { minus, entry, plus } };
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        public bool IsError
        {
            get { return (bool)GetValue(IsErrorProperty); }
            set { SetValue(IsErrorProperty, value); }
        }

        private void Step(int delta)
        {
            // If Text is empty or not a number, value stays 0, so plus gives "1" and minus gives
            // -1, which is rejected.
            int.TryParse(Text, out var value);
            value += delta;
            // A step that would leave the range is dropped without notice: with MaxValue 5 and
            // Text "5", plus gives 6, so Text stays "5".
            if (value >= 1 && value <= MaxValue)
                Text = value.ToString();
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var stepper = (CustomStepper)bindable;
            // Example: Text "7" with MaxValue lowered to 5 makes IsError true; "0", "" and "x" are
            // errors for any MaxValue.
            stepper.IsError = !int.TryParse(stepper.Text, out var value) || value < 1 || value > stepper.MaxValue;
        }
    }
}
