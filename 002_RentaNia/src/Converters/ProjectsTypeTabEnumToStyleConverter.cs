/*
 * Styles a projects tab button. When the selected tab, bound as the value, equals the tab passed
 * as the converter parameter, it returns ActiveTabButtonStyle from the application resources;
 * otherwise it returns InactiveTabButtonStyle.
 */
using Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ProjectsTypeTabEnumToStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object inactiveTabButtonStyle;
            // Both styles are fetched before the comparison. If a key is missing, TryGetValue
            // leaves that variable null and null is returned.
            Application.Current.Resources.TryGetValue("InactiveTabButtonStyle", out inactiveTabButtonStyle);
            object activeTabButtonStyle;
            Application.Current.Resources.TryGetValue("ActiveTabButtonStyle", out activeTabButtonStyle);

            ProjectsTypeTab targetProjectsSection = (ProjectsTypeTab)value;
            // The parameter must be a ProjectsTypeTab instance; a string makes this cast throw.
            ProjectsTypeTab projectsSectionSelected = (ProjectsTypeTab)parameter;
            if (targetProjectsSection != projectsSectionSelected)
                return inactiveTabButtonStyle;
            return activeTabButtonStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ProjectsTypeTab.Downloaded;
        }
    }
}
