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
            object color;
            switch (category)
            {
                case ImageCategory.Pre:
                    // If the resource key is missing, TryGetValue leaves color null and the binding
                    // receives null.
                    Application.Current.Resources.TryGetValue("Burgundy", out color);
                    break;
                case ImageCategory.Post:
                    Application.Current.Resources.TryGetValue("Blue", out color);
                    break;
                default:
                    color = Color.White;
                    break;
            }
            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageCategory.Pre;
        }
    }
}
