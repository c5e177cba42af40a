/*
 * A grid-based menu button whose content follows its own width as it is swiped open or closed.
 * Title, background colour and image path are bindable properties, and their change callbacks copy
 * each value onto the XAML children. SetOpenedButtonWidth must store the fully open width before
 * any size change, because the SizeChanged handler divides by it. On every size change the handler
 * scales the icon, fades the title in or out, and assigns the stored image path only once the
 * button reaches its open width.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwipedMenuButton : Grid {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title),
                typeof(string),
                typeof(SwipedMenuButton),
                default(string),
                propertyChanged: TitlePropertyChanged);
        
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color),
                typeof(Color),
                typeof(SwipedMenuButton),
                Color.White,
                propertyChanged: ColorPropertyChanged);
        
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource),
                typeof(string),
                typeof(SwipedMenuButton),
                default(string),
                propertyChanged: ImageSourcePropertyChanged);

        /// <summary>
        /// Width seen on the previous size change, used to tell whether the button is growing or
        /// shrinking.
        /// </summary>
        private double lastButtonWidth;
        private double openedButtonWidth;
        /// <summary>
        /// Image path held back here and shown on the icon only once the button first reaches its
        /// open width.
        /// </summary>
        private string imageSource;

        public SwipedMenuButton() {
            InitializeComponent();

            this.SizeChanged += SwipedMenuButtonSizeChanged;
        }

        public string Title {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
        
        public Color Color {
            get => (Color) GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
        
        public string ImageSource {
            get => (string) GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }
        
        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue) {
            if (bindable is SwipedMenuButton button) {
                button.buttonTitle.Text = newValue?.ToString();
            }
        }
        
        private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue) {
            if (bindable is SwipedMenuButton button) {
                button.container.BackgroundColor = (Color)newValue;
            }
        }
        
        private static void ImageSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue) {
            if (bindable is SwipedMenuButton button) {
                button.imageSource = newValue?.ToString();
            }
        }

        /// <summary>
        /// Must be called with a nonzero width before the first size change, or the size handler
        /// throws.
        /// </summary>
        public void SetOpenedButtonWidth(double value) {
            openedButtonWidth = value;
        }

        private void SwipedMenuButtonSizeChanged(object sender, EventArgs e) {
            if (openedButtonWidth == 0) {
                throw new ArgumentException("openedButtonField can not be 0. Please, call SetOpenedButtonWidth method before change button size");
            }
            
            // With an open width of 100 and Width 75, scale is 0.75 and opacity is (75 - 50) / 100
            // = 0.25, so the title is fully hidden at half width or less.
            double scale = Width / openedButtonWidth;
            double opacity = (Width - ( openedButtonWidth / 2)) / openedButtonWidth;
            
            buttonImage.Scale = scale;

            // While growing, the title animates to full opacity; while shrinking, its opacity
            // follows the width directly.
            if (Width > lastButtonWidth) {
                buttonTitle.FadeTo(1);
            }
            else {
                buttonTitle.Opacity = opacity;
            }

            lastButtonWidth = Width;

            // Only runs while the icon has no source, so the image is assigned once, on the main
            // thread.
            if (lastButtonWidth >= openedButtonWidth && buttonImage.Source == null) {
                Device.BeginInvokeOnMainThread(() => {
                    buttonImage.Source = imageSource;
                });
            }
        }
    }
}
