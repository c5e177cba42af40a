/*
 * Exposes a title string and an image path as bindable properties on a reusable view. Each change
 * callback copies the new value into the named child elements title and image from the companion
 * XAML. Values flow only from the properties into the children, because nothing copies edits back.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectInfoControl : ContentView
    {
        /// <summary>
        /// Defaults to null and binds two-way. The callback runs only when the stored value
        /// changes, so the label keeps its XAML text until a different value is set.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(propertyName: "Title",
                returnType: typeof(string),
                declaringType: typeof(ProjectInfoControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: TitlePropertyChanged);

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(propertyName: "ImageSource",
                returnType: typeof(string),
                declaringType: typeof(ProjectInfoControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: ImageSourcePropertyChanged);

        public ProjectInfoControl()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public string ImageSource
        {
            get { return (string)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }


        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as ProjectInfoControl;
            if (control != null)
            {
                // A null value becomes an empty string, which clears the label.
                control.title.Text = newValue != null ? newValue.ToString() : string.Empty;
            }
        }
        private static void ImageSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            var control = bindable as ProjectInfoControl;
            if (control != null)
            {
                // The string is converted implicitly to an ImageSource, and null becomes an empty
                // string.
                control.image.Source = newValue != null ? newValue.ToString() : string.Empty; ;
            }
        }
    }
}
