/*
 * A ViewCell subclass that adds nothing to its base behaviour.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class AnimationViewCell : ViewCell
    {
        public AnimationViewCell() : base()
        {
        }
    }
}
