/*
 * Adds a bindable BorderColor to SearchBar whose default is a default-constructed Color rather
 * than a named color; the class never reads the value itself.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class CustomSearchBar : SearchBar
    {
        public static BindableProperty BorderColorProperty = BindableProperty.Create(
            propertyName: "BorderColor",
            returnType: typeof(Color),
            declaringType: typeof(CustomSearchBar),
            defaultValue: new Color());

        public Color BorderColor
        {
            get { return (Color)this.GetValue(BorderColorProperty); }
            set { this.SetValue(BorderColorProperty, value); }
        }
    }
}
