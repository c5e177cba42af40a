/*
 * Nested template classes for the DataTemplates resource dictionary; each LoadDataTemplate call
 * builds a new view: a 64-unit-high grid, a styled header cell, or a hierarchy cell bound to its
 * item.
 */
namespace RentaNia.Themes
{
	using RentaNia.Controls;
	using Xamarin.Forms;

	public partial class DataTemplates : ResourceDictionary
	{
		private sealed class SelectReportWithHeaderTemplate
		{
			internal object[] parentValues;
			internal DataTemplates root;

			internal object LoadDataTemplate()
			{
				var grid = new Grid();
				grid.HeightRequest = 64;
				return grid;
			}
		}

		private sealed class LastSelectionListItemDataTemplate
		{
			internal object[] parentValues;
			internal DataTemplates root;

			internal object LoadDataTemplate()
			{
				var cell = new ViewCell();
				var grid = new Grid();
				object style;
				// Looks in this dictionary first and falls back to application resources when root
				// is null or lacks the key; if neither has it, style stays null and the grid gets
				// no style.
				if (root == null || !root.TryGetValue("BlueGreyListHeaderStyle", out style))
				{
					Application.Current.Resources.TryGetValue("BlueGreyListHeaderStyle", out style);
				}
				grid.Style = (Style)style;
				cell.View = grid;
				return cell;
			}
		}

		private sealed class HierarchyListItemDataTemplate
		{
			internal object[] parentValues;
			internal DataTemplates root;

			internal object LoadDataTemplate()
			{
				var cell = new HierarchyItemView();
				if (cell.StyleId == null)
					cell.StyleId = "cell";
				cell.AutomationId = "itlstHierarchyValue";
				cell.SetBinding(HierarchyItemView.TitleProperty, new Binding("Title"));
				// The source is the cell itself, so the command comes from the parent view's
				// binding context, not from the item.
				cell.SetBinding(HierarchyItemView.CommandProperty, new Binding("Parent.BindingContext.HierarchySelectedCommand", source: cell));
				return cell;
			}
		}

		private sealed partial class ListItemDataTemplate
		{
			internal object[] parentValues;
			internal DataTemplates root;
		}
	}
}
