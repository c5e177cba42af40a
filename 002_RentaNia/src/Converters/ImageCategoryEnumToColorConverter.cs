using Models.Service;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    /// <summary>
    /// Pre and Post colours come from the app resources, and anything else gets white.
    /// </summary>
    public class ImageCategoryEnumToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws on the unboxing cast.
            ImageCategory category = (ImageCategory)value;
            object x;
            switch (category)
            {
                case ImageCategory.Pre:
                    // If the resource key is missing, TryGetValue leaves x null and the binding
                    // receives null.
                    Application.Current.Resources.TryGetValue("Burgundy", out x);
                    break;
                case ImageCategory.Post:
                    Application.Current.Resources.TryGetValue("Blue", out x);
                    break;
                default:
                    x = Color.White;
                    break;
            }
            return x;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageCategory.Pre;
        }
    }
}
