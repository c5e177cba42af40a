/*
 * Picker with bindable properties for an underline, a command that opens it, and dialog styling
 * for Android and iOS (title and colours). These values are stored here for platform-specific
 * code. Every property uses the same BindableProperty and CLR-wrapper pattern. The constructor
 * creates the command, which opens the picker by focusing it.
 */
using MvvmCross.Commands;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class StyledPicker : Picker
    {
        /// <summary>
        /// Defaults to true, so the picker is underlined unless this is set to false. TwoWay is the
        /// default binding mode for this and every property below.
        /// </summary>
        public static BindableProperty IsUnderlinedProperty = BindableProperty.Create(
                                                                                       propertyName: nameof(IsUnderlined),
                                                                                       returnType: typeof(bool),
                                                                                       declaringType: typeof(StyledPicker),
                                                                                       defaultValue: true,
                                                                                       defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Title for the Android selection dialog. It defaults to null.
        /// </summary>
        public static BindableProperty AndroidDialogTitleProperty = BindableProperty.Create(
                                                                               propertyName: nameof(AndroidDialogTitle),
                                                                               returnType: typeof(string),
                                                                               declaringType: typeof(StyledPicker),
                                                                               defaultValue: null,
                                                                               defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The colour properties default to default(Color), the struct's zero value.
        /// </summary>
        public static BindableProperty IosDialogBackgroundColorProperty = BindableProperty.Create(
                                                              propertyName: nameof(IosDialogBackgroundColor),
                                                              returnType: typeof(Color),
                                                              declaringType: typeof(StyledPicker),
                                                              defaultValue: default(Color),
                                                              defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The null default never lasts on a new instance, because the constructor assigns a
        /// command.
        /// </summary>
        public static BindableProperty OpenCommandProperty = BindableProperty.Create(
                                                                           propertyName: nameof(OpenCommand),
                                                                           returnType: typeof(MvxCommand),
                                                                           declaringType: typeof(StyledPicker),
                                                                           defaultValue: default(MvxCommand),
                                                                           defaultBindingMode: BindingMode.TwoWay);

        public static BindableProperty AndroidTitleBackgroundColorProperty = BindableProperty.Create(
                                                              propertyName: nameof(AndroidTitleBackgroundColor),
                                                              returnType: typeof(Color),
                                                              declaringType: typeof(StyledPicker),
                                                              defaultValue: default(Color),
                                                              defaultBindingMode: BindingMode.TwoWay);

        public static BindableProperty AndroidButtonBackgroundColorProperty = BindableProperty.Create(
                                                              propertyName: nameof(AndroidButtonBackgroundColor),
                                                              returnType: typeof(Color),
                                                              declaringType: typeof(StyledPicker),
                                                              defaultValue: default(Color),
                                                              defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Each picker gets its own command. Executing it calls OpenCommandExecute, which focuses
        /// the picker.
        /// </summary>
        public StyledPicker()
        {
            OpenCommand = new MvxCommand(OpenCommandExecute);
        }

        /// <summary>
        /// Each wrapper goes through GetValue and SetValue, so code, styles and bindings all read
        /// and write the same stored value.
        /// </summary>
        public bool IsUnderlined
        {
            get => (bool)GetValue(IsUnderlinedProperty);
            set => SetValue(IsUnderlinedProperty, value);
        }

        public string AndroidDialogTitle
        {
            get => (string)GetValue(AndroidDialogTitleProperty);
            set => SetValue(AndroidDialogTitleProperty, value);
        }

        public Color IosDialogBackgroundColor
        {
            get => (Color)GetValue(IosDialogBackgroundColorProperty);
            set => SetValue(IosDialogBackgroundColorProperty, value);
        }

        public MvxCommand OpenCommand
        {
            get => (MvxCommand)GetValue(OpenCommandProperty);
            set => SetValue(OpenCommandProperty, value);
        }

        public Color AndroidTitleBackgroundColor
        {
            get => (Color)GetValue(AndroidTitleBackgroundColorProperty);
            set => SetValue(AndroidTitleBackgroundColorProperty, value);
        }

        public Color AndroidButtonBackgroundColor
        {
            get => (Color)GetValue(AndroidButtonBackgroundColorProperty);
            set => SetValue(AndroidButtonBackgroundColorProperty, value);
        }

        /// <summary>
        /// Focus is what makes a Xamarin.Forms Picker open its selection UI. Its bool result is not
        /// checked.
        /// </summary>
        private void OpenCommandExecute()
        {
            Focus();
        }
    }
}
