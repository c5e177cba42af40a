/*
 * Subclasses ZXingScannerView and adds only a parameterless constructor that calls the base
 * constructor.
 */
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;

namespace RentaNia.ExtendedControls
{
    public class ExtendedZXingScannerView : ZXingScannerView
    {
        public ExtendedZXingScannerView() : base()
        {

        }
    }
}
