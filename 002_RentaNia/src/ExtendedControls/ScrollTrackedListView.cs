using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    /// <summary>
    /// A list that tells whether it is being scrolled: its renderer sets IsScrolled when the first
    /// visible row changes and clears it when scrolling stops.
    /// </summary>
    public class ScrollTrackedListView : ListView
    {
        public static readonly BindableProperty IsScrolledProperty =
            BindableProperty.Create(nameof(IsScrolled), typeof(bool), typeof(ScrollTrackedListView), false);

        public bool IsScrolled
        {
            get { return (bool)GetValue(IsScrolledProperty); }
            set { SetValue(IsScrolledProperty, value); }
        }
    }
}
