/*
 * Chooses the image resource name that illustrates each error or empty-state case shown to the
 * user. The bound value is cast to ErrorDisplayDataType and matched in one switch, and several
 * cases share an icon. Any case not listed, such as None, yields an empty string, and ConvertBack
 * ignores its input and returns None.
 */
using Models.Service;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ErrorDisplayDataTypeToImageNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;
            // This is a direct cast, so a null binding value throws instead of reaching the
            // default branch.
            switch ((ErrorDisplayDataType)value)
            {
                case ErrorDisplayDataType.NoInternetConnection:
                    result = "ic_wifi_off";
                    break;

                // Both project cases share "ic_no_projects", and both QR code cases further down
                // share "ic_no_qr_code".
                case ErrorDisplayDataType.NoAssignedProjects:
                    result = "ic_no_projects";
                    break;

                case ErrorDisplayDataType.NoDownloadedProjects:
                    result = "ic_no_projects";
                    break;

                case ErrorDisplayDataType.NoSearchResult:
                    result = "ic_no_search_result";
                    break;

                case ErrorDisplayDataType.NoQRCode:
                    result = "ic_no_qr_code";
                    break;

                case ErrorDisplayDataType.NoPhoto:
                    result = "ic_no_photo";
                    break;

                case ErrorDisplayDataType.NoMarker:
                    result = "ic_no_marker";
                    break;

                case ErrorDisplayDataType.UnknownError:
                    result = "ic_warning";
                    break;

                // The two hierarchy cases share one icon, as do the two floor-plan cases below, so
                // mapping another value to an existing icon only needs another case label.
                case ErrorDisplayDataType.NoHierarchyValues:
                case ErrorDisplayDataType.NoHierarchyValuesNoAdding:
                    result = "ic_no_hierarchy";
                    break;

                case ErrorDisplayDataType.UnassignedFloorplan:
                case ErrorDisplayDataType.NoFloorPlan:
                    result = "ic_no_floorplan";
                    break;

                case ErrorDisplayDataType.NoInstances:
                    result = "ic_no_items";
                    break;

                case ErrorDisplayDataType.NoQrCodeFound:
                    result = "ic_no_qr_code";
                    break;

                // An unlisted value leaves result as the empty string set at the top.
                default:
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ErrorDisplayDataType.None;
        }
    }
}
