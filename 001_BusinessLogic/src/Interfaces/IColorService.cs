/*
 * Returns a color string from an item type, a color string and selection or mixed flags, all of
 * them optional.
 */
using Models;

namespace BusinessLogic.Interfaces
{
	public interface IColorService
	{
		string GetColor(ItemType type = ItemType.NotSet, string colorString = null, bool isSelected = false, bool isMixed = false);
	}
}
