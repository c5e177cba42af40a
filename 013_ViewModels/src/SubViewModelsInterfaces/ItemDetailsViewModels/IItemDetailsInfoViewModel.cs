/*
 * Info subview of the item details page. Setup takes the penetration, a sub-project list and the
 * owning page. It exposes the item label with its error text and invalid flag, the item type, a
 * CategoryChangedEvent carrying a long, and Unsubscribe.
 */
using Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels
{
    public interface IItemDetailsInfoViewModel : ICommonItemDetailsSubview
    {
        event EventHandler<long> CategoryChangedEvent;
        string ItemLabel { get; set; }
        ItemType ItemType { get; set; }
        string ErrorItemLabel { get; set; }
        bool IsItemLabelInValid { get; set; }
        Task Setup(PenetrationEntity penetration, List<SubProjectEntity> subProjectEntities, ItemDetailsPageViewModel itemDetailsPageViewModel);
        void Unsubscribe();
    }
}
