using Models.Service;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    /// <summary>
    /// Maps an error-screen type to an icon name; unlisted values give an empty string.
    /// </summary>
    public class ErrorDisplayDataTypeToImageNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;
            // A null value throws on the unboxing cast.
            switch ((ErrorDisplayDataType)value)
            {
                case ErrorDisplayDataType.Offline:
                    result = "ic_wifi_off";
                    break;

                case ErrorDisplayDataType.NotAvailableProjects:
                    result = "ic_no_projects";
                    break;

                // Recent shares the no-projects icon with the projects list.
                case ErrorDisplayDataType.NotAvailableRecent:
                    result = "ic_no_projects";
                    break;

                case ErrorDisplayDataType.NotAvailableSearchResults:
                    result = "ic_no_search_result";
                    break;

                case ErrorDisplayDataType.NotAvailableQRCode:
                    result = "ic_no_qr_code";
                    break;

                case ErrorDisplayDataType.NotAvailablePhoto:
                    result = "ic_no_photo";
                    break;

                case ErrorDisplayDataType.NotAvailableMarker:
                    result = "ic_no_marker";
                    break;

                case ErrorDisplayDataType.Error:
                    result = "ic_warning";
                    break;

                // Both hierarchy and tree-structure errors show the same icon.
                case ErrorDisplayDataType.NotAvailableHierarchy:
                case ErrorDisplayDataType.NotAvailableTreeStructure:
                    result = "ic_no_hierarchy";
                    break;

                // An empty floor plan and a missing one share an icon.
                case ErrorDisplayDataType.ErrorFloorPlanIsEmpty:
                case ErrorDisplayDataType.NotAvailableFloorPlan:
                    result = "ic_no_floorplan";
                    break;

                case ErrorDisplayDataType.NotAvailableItems:
                    result = "ic_no_items";
                    break;

                // A missing item barcode reuses the QR code icon.
                case ErrorDisplayDataType.NotAvailableItemBarcode:
                    result = "ic_no_qr_code";
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// ConvertBack always gives None, whatever the input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ErrorDisplayDataType.None;
        }
    }
}
