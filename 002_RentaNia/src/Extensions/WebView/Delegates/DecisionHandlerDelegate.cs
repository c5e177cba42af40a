/*
 * Holds a URI together with cancel and offload-to-device flags as settable properties.
 */
namespace RentaNia.Extensions.WebView.Delegates
{
    public class DecisionHandlerDelegate
    {
        public string Uri { get; set; }
        public bool Cancel { get; set; }
        public bool OffloadOntoDevice { get; set; }
    }
}
