/*
 * Provides a tappable icon-and-text view whose foreground and background colors switch between an
 * active pair and an inactive pair. Callers supply the four color properties and set IsActive.
 * Each change to IsActive copies the matching pair into CurrentColor and CurrentBackgroundColor,
 * which only this class writes. The colors are read only at that moment, so they must be set
 * before IsActive changes; changing ActiveColor afterwards leaves CurrentColor as it was. A tap
 * runs TapCommand with TapCommandParameter only when a command is present and allows it.
 */
using RentaNia.ExtendedControls;
using MvvmCross.Commands;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconColoredButton : ContentView
    {
        public IconColoredButton()
        {
            // Builds the child elements declared in the compiled XAML for this view.
            InitializeComponent();
        }

        public static BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(IconColoredButton), null, BindingMode.OneWay);

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public static BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(IconColoredButton), null, BindingMode.OneWay);

        public ImageSource IconSource
        {
            get
            {
                return (ImageSource)GetValue(IconSourceProperty);
            }
            set
            {
                SetValue(IconSourceProperty, value);
            }
        }

        /// <summary>
        /// Typed as IMvxCommand rather than the plain ICommand, so the tap handler can call its
        /// CanExecute and Execute directly.
        /// </summary>
        public static BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(IMvxCommand), typeof(IconColoredButton), null, BindingMode.OneWay);
        public IMvxCommand TapCommand
        {
            get
            {
                return (IMvxCommand)GetValue(TapCommandProperty);
            }
            set
            {
                SetValue(TapCommandProperty, value);
            }
        }

        /// <summary>
        /// Passed unchanged to both CanExecute and Execute, so both calls see the same value; it
        /// defaults to null.
        /// </summary>
        public static BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(IconColoredButton), null, BindingMode.OneWay);

        public object TapCommandParameter
        {
            get
            {
                return GetValue(TapCommandParameterProperty);
            }
            set
            {
                SetValue(TapCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Nullable with a null default, so a new control shows no active or inactive colors until
        /// IsActive is given a value. The callback runs when the stored value changes, so setting
        /// the same value twice does not reapply colors.
        /// </summary>
        public static BindableProperty IsActiveProperty =
            BindableProperty.Create(nameof(IsActive), typeof(bool?), typeof(IconColoredButton), null, BindingMode.OneWay, null, IsActivePropertyChanged);

        public bool? IsActive
        {
            get
            {
                return (bool?)GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }

        public static BindableProperty ActiveColorProperty =
            BindableProperty.Create(nameof(ActiveColor), typeof(Color), typeof(IconColoredButton), default(Color), BindingMode.OneWay);

        public Color ActiveColor
        {
            get
            {
                return (Color)GetValue(ActiveColorProperty);
            }
            set
            {
                SetValue(ActiveColorProperty, value);
            }
        }

        public static BindableProperty InactiveColorProperty =
            BindableProperty.Create(nameof(InactiveColor), typeof(Color), typeof(IconColoredButton), default(Color), BindingMode.OneWay);

        public Color InactiveColor
        {
            get
            {
                return (Color)GetValue(InactiveColorProperty);
            }
            set
            {
                SetValue(InactiveColorProperty, value);
            }
        }

        public static BindableProperty ActiveBackgroundColorProperty =
            BindableProperty.Create(nameof(ActiveBackgroundColor), typeof(Color), typeof(IconColoredButton), default(Color), BindingMode.OneWay);

        public Color ActiveBackgroundColor
        {
            get
            {
                return (Color)GetValue(ActiveBackgroundColorProperty);
            }
            set
            {
                SetValue(ActiveBackgroundColorProperty, value);
            }
        }

        public static BindableProperty InactiveBackgroundColorProperty =
            BindableProperty.Create(nameof(InactiveBackgroundColor), typeof(Color), typeof(IconColoredButton), default(Color), BindingMode.OneWay);

        public Color InactiveBackgroundColor
        {
            get
            {
                return (Color)GetValue(InactiveBackgroundColorProperty);
            }
            set
            {
                SetValue(InactiveBackgroundColorProperty, value);
            }
        }
        /// <summary>
        /// Read-only from outside because its private setter is used only by
        /// IsActivePropertyChanged. Until IsActive first gets a non-null value it holds
        /// default(Color).
        /// </summary>
        public static BindableProperty CurrentColorProperty =
            BindableProperty.Create(nameof(CurrentColor), typeof(Color), typeof(IconColoredButton), default(Color), BindingMode.OneWay);

        public Color CurrentColor
        {
            get
            {
                return (Color)GetValue(CurrentColorProperty);
            }
            private set
            {
                SetValue(CurrentColorProperty, value);
            }
        }

        public static BindableProperty CurrentBackgroundColorProperty =
            BindableProperty.Create(nameof(CurrentBackgroundColor), typeof(Color), typeof(IconColoredButton), default(Color), BindingMode.OneWay);

        public Color CurrentBackgroundColor
        {
            get
            {
                return (Color)GetValue(CurrentBackgroundColorProperty);
            }
            private set
            {
                SetValue(CurrentBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Defaults to 0.0; this class stores the value but never reads it.
        /// </summary>
        public static BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(double), typeof(IconColoredButton), 0.0, BindingMode.OneWay);
        public double IconSize
        {
            get
            {
                return (double)GetValue(IconSizeProperty);
            }
            set
            {
                SetValue(IconSizeProperty, value);
            }
        }

        /// <summary>
        /// Chooses a color pair from the new IsActive value. For example, IsActive = true copies
        /// ActiveColor and ActiveBackgroundColor into the current pair, and false copies the
        /// inactive pair. Setting IsActive back to null changes nothing, so the last applied pair
        /// stays.
        /// </summary>
        static void IsActivePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Guards against the callback being raised for an object of another type, in which
            // case nothing happens.
            var control = bindable as IconColoredButton;
            if (control != null)
            {
                // Reads the property back from the control instead of using newValue; both hold
                // the same value at this point.
                if (control.IsActive.HasValue)
                {
                    if (control.IsActive.Value)
                    {
                        control.CurrentColor = control.ActiveColor;
                        control.CurrentBackgroundColor = control.ActiveBackgroundColor;
                    }
                    else
                    {
                        control.CurrentColor = control.InactiveColor;
                        control.CurrentBackgroundColor = control.InactiveBackgroundColor;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no command is bound or when CanExecute returns false, so a disabled
        /// command silently ignores taps.
        /// </summary>
        private  void OnButtonTapped(object sender, EventArgs e)
        {
            if (TapCommand != null && TapCommand.CanExecute(TapCommandParameter)) // in MvvmCross commands we need to call CanExecute explicitly, instead in ICommand call from Xamarin.Forms we should pass null as parameter if the command Action<?> Type is <object>
            {
                TapCommand.Execute(TapCommandParameter);
            }
        }
    }
}
