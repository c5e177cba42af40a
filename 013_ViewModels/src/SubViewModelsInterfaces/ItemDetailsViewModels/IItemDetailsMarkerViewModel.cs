/*
 * Marker subview of the item details page. Setup receives the penetration, a title, an optional
 * hierarchy id, the owning page and a rotation defaulting to 0.0. It declares paired Subscribe and
 * Unsubscribe calls, Reset, and ChangeCategory taking a category id.
 */
using Models;
using System.Threading.Tasks;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels
{
    public interface IItemDetailsMarkerViewModel : ICommonItemDetailsSubview
    {
        bool IsAbleToAddFloorPlan { get; set; }
        void ChangeCategory(long categoryId);
        void Subscribe();
        void Unsubscribe();
        Task Setup(PenetrationEntity penetration, string title, long? hierarchyId, ItemDetailsPageViewModel itemDetailsPageViewModel, double rotation = 0.0);
        Task Reset();
    }
}
