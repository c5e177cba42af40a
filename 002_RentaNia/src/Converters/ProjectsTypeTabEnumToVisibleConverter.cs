/*
 * Shows a projects section only when the selected tab, bound as the value, equals the tab given as
 * the parameter. Both must be ProjectsTypeTab instances, or the casts throw.
 */
using System;
using System.Globalization;
using Models;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ProjectsTypeTabEnumToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ProjectsTypeTab targetProjectsSection = (ProjectsTypeTab)value;
            ProjectsTypeTab projectsSectionSelected = (ProjectsTypeTab)parameter;
            return targetProjectsSection == projectsSectionSelected;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack ignores its input and returns Downloaded.
            return ProjectsTypeTab.Downloaded;
        }
    }
}
