/*
 * When the cell disappears, this cell closes the swiped menu of its ListViewItemWithSwipedMenu
 * view without animation, so the menu is shut when the cell is next shown.
 */
using System;
using Xamarin.Forms;
using RentaNia.Controls;

namespace RentaNia.ExtendedControls
{
    public class SwipedMenuViewCell : ViewCell
    {
        public SwipedMenuViewCell()
        {
            this.Disappearing += OnAnimationViewCellDisappearing;
        }

        private void OnAnimationViewCellDisappearing(object sender, EventArgs e)
        {
            // Views of any other type are left untouched.
            if (View is ListViewItemWithSwipedMenu menu)
            {
                menu.HideSwipedMenuWithoutAnimation();
            }
        }
    }
}
