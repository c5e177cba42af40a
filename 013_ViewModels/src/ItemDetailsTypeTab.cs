/*
 * Enumerates four item-details tabs, valued 0 through 3 in declaration order.
 */
namespace ViewModels
{
    public enum ItemDetailsTypeTab
    {
        Info,
        QrCode,
        Photo,
        Marker
    }
}
