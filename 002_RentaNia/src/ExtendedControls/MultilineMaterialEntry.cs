/*
 * Adds a bindable LinesCount to the material entry, defaulting to one line, while keeping every
 * inherited error, colour and hint property.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class MultilineMaterialEntry : MaterialEntry
    {
        public int LinesCount
        {
            get => (int)GetValue(LinesCountProperty);
            set => SetValue(LinesCountProperty, value);
        }
        public static readonly BindableProperty LinesCountProperty = BindableProperty.Create("LinesCount", typeof(int), typeof(MaterialEntry), 1, BindingMode.TwoWay);
    }
}
