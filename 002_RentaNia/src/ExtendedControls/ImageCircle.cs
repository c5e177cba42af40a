/*
 * Subclasses Image with an empty constructor and adds no members or behavior.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ImageCircle : Image
    {
        public ImageCircle() : base()
        {
        }
    }
}
