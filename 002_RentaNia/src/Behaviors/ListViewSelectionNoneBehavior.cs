using RentaNia.Extensions.Behavior;
using Xamarin.Forms;

namespace RentaNia.Behaviors
{
    /// <summary>
    /// Keeps a list from showing a row as selected: a tap acts through ItemTapped and the
    /// selection is cleared at once.
    /// </summary>
    public class ListViewSelectionNoneBehavior : BehaviorBase<ListView>
    {
        protected override void OnAttachedTo(ListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ItemSelected += OnItemSelected;
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            bindable.ItemSelected -= OnItemSelected;
            base.OnDetachingFrom(bindable);
        }

        private static void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ((ListView)sender).SelectedItem = null;
            }
        }
    }
}
