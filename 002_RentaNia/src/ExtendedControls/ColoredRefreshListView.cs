/*
 * A ListView subclass that adds one bindable color, AndroidRefreshColor, which defaults to black;
 * the class never reads the value itself, and its two constructors only forward to the matching
 * ListView constructors.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ColoredRefreshListView : ListView
    {
        public ColoredRefreshListView() : base()
        {

        }

        public ColoredRefreshListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {

        }

        public static readonly BindableProperty AndroidRefreshColorProperty = BindableProperty.Create(
            propertyName: "AndroidRefreshColor",
            returnType: typeof(Color),
            declaringType: typeof(ColoredRefreshListView),
            defaultValue: Color.Black);

        public Color AndroidRefreshColor
        {
            // The unboxing cast depends on returnType Color in the registration above, so changing
            // one means changing the other.
            get { return (Color)this.GetValue(AndroidRefreshColorProperty); }
            set { this.SetValue(AndroidRefreshColorProperty, value); }
        }
    }
}
