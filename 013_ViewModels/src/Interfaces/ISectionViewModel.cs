/*
 * Minimal section contract: a mutable list of ICellViewModel rows, with add, clear and build
 * operations and an emptiness check.
 */
using System.Collections.Generic;
using ViewModels.SectionRows;

namespace ViewModels.Interfaces
{
    public interface ISectionViewModel
    {
        List<ICellViewModel> Cells { get; set; }
        bool HasItems();
        void AddCell(ICellViewModel cellViewModel);
        void ClearCells();
        void BuildCells();
    }
}
