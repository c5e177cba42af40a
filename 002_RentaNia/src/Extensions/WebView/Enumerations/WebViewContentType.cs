/*
 * Lists three web view content sources: internet, string data or a local file.
 */
namespace RentaNia.Extensions.WebView.Enumerations
{
    public enum WebViewContentType
    {
        Internet,
        StringData,
        LocalFile
    }
}
