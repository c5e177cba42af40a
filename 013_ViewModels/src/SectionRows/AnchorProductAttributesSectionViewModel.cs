/*
 * Rebuilds the read-only attribute rows of a section for an item whose category is anchor, showing
 * the linked product's size, length and material. BuildCells first removes the three rows it added
 * on any earlier call, so calling it again after Instance or its product changes replaces those
 * rows instead of duplicating them. For any other category the rows stay removed and nothing is
 * added.
 */
using ViewModels.SectionRows.Common;
using ViewModels.Interfaces;

using Models;
using Models.Extensions;

namespace ViewModels.SectionRows
{
    public class AnchorProductAttributesSectionViewModel: EditableSectionViewModel, IAnchorProductAttributesSectionViewModel
    {
        /// <summary>
        /// Must be set before BuildCells runs, because the category check reads it directly; a null
        /// Product only leaves the row details empty.
        /// </summary>
        public PenetrationEntity Instance { get; set; }

        /// <summary>
        /// Kept so that the next BuildCells call can remove exactly the rows it added earlier,
        /// leaving any other cells of the section in place.
        /// </summary>
        private TextWithActionCellViewModel lengthCellViewModel;
        private TextWithActionCellViewModel sizeCellViewModel;
        private TextWithActionCellViewModel materialCellViewModel;

        public override void BuildCells()
        {
            if (sizeCellViewModel != null)
            {
                Cells.Remove(sizeCellViewModel);
            }
            if (lengthCellViewModel != null)
            {
                Cells.Remove(lengthCellViewModel);
            }
            if (materialCellViewModel != null)
            {
                Cells.Remove(materialCellViewModel);
            }

            if (Instance.GetCategoryType() == ItemType.Anchor)
            {
                var lengthText = TextSource.GetText("LengthText");
                var sizeText = TextSource.GetText("SizeText");
                var materialText = TextSource.GetText("MaterialText");

                // Rows are appended in the order size, length, material, each without an action
                // arrow, so they display values but offer no navigation.
                this.sizeCellViewModel = new TextWithActionCellViewModel()
                {
                    Title = sizeText,
                    Detail = Instance.Product?.Size,
                    IsVisibleActionArrow = false
                };

                Cells.Add(sizeCellViewModel);

                this.lengthCellViewModel = new TextWithActionCellViewModel()
                {
                    Title = lengthText,
                    Detail = Instance.Product?.Length,
                    IsVisibleActionArrow = false
                };

                Cells.Add(lengthCellViewModel);

                this.materialCellViewModel = new TextWithActionCellViewModel()
                {
                    Title = materialText,
                    Detail = Instance.Product?.Material,
                    IsVisibleActionArrow = false
                };

                Cells.Add(materialCellViewModel);
            }
        }
    }
}
