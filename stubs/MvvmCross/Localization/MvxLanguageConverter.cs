// Stands in for MvvmCross.Localization's MvxLanguageConverter: value is an IMvxLanguageBinder, parameter the text key.
using System;
using System.Globalization;

namespace MvvmCross.Localization
{
    public class MvxLanguageConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is IMvxLanguageBinder binder && parameter != null ? binder.GetText(parameter.ToString()) : null;

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException("A localized text cannot be converted back to its key");
    }
}
