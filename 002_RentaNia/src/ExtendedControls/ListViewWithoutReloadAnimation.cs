/*
 * A ListView subclass that adds nothing; both of its constructors forward to ListView, and the
 * second one passes the caching strategy through unchanged.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ListViewWithoutReloadAnimation : ListView
    {
        public ListViewWithoutReloadAnimation() : base()
        {

        }

        public ListViewWithoutReloadAnimation(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {

        }
    }
}
