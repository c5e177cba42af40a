/*
 * A ZXing barcode image view subclass that adds no members or behaviour.
 */
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace RentaNia.ExtendedControls
{
    public class BarcodeImageView : ZXingBarcodeImageView
    {
        public BarcodeImageView() : base()
        {
        }
    }
}
