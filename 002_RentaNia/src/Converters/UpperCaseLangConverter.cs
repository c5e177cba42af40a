/*
 * Upper-cases the text from MvvmCross's language converter using current-culture casing rules. A
 * null result stays null.
 */
using System;
using System.Globalization;
using MvvmCross.Localization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class UpperCaseLangConverter : MvxLanguageConverter, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return base.Convert(value, targetType, parameter, culture)?.ToString().ToUpper();
        }
    }
}
