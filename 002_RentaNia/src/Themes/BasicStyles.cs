using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RentaNia.Converters;
using RentaNia.ExtendedControls;
using RentaNia.Behaviors;

namespace RentaNia.Themes
{
    public partial class BasicStyles : ResourceDictionary
    {
    }
}
