/*
 * Base class for list sections: it holds a header and a list of cell view models, and each derived
 * class fills the list in BuildCells.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MvvmCross.Localization;
using ViewModels.Interfaces;

namespace ViewModels.SectionRows
{
    public abstract class SectionViewModel : ISectionViewModel
    {
        protected SectionViewModel()
        {
            // The default header is a single space, not an empty string.
            Header = " ";
            Cells = new List<ICellViewModel>();
        }

        public List<ICellViewModel> Cells { get; set; }

        public string Header { get; set; }

        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        public bool HasItems()
        {
            return Cells.Any();
        }

        public void AddCell(ICellViewModel cellViewModel)
        {
            Cells.Add(cellViewModel);
        }

        public void ClearCells()
        {
            // The list is replaced rather than cleared, so anyone holding the old list still sees
            // the old cells.
            Cells = new List<ICellViewModel>();
        }

        public abstract void BuildCells();
    }
}
