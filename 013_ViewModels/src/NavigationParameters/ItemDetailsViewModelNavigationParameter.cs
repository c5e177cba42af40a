/*
 * Carries the numeric and local ids of a penetration and of its hierarchy, the project and
 * category ids, and placement data (a coordinates string, an optional floor plan id and a
 * rotation) for an item details view.
 */
namespace ViewModels.NavigationParameters
{
    public class ItemDetailsViewModelNavigationParameter
    {
        public long PenetrationId { get; set; }
        public string PenetrationLocalId { get; set; }
        public long HierarchyId { get; set; }
        public string HierarchyLocalId { get; set; }
        public long ProjectId { get; set; }
        public long CategoryId { get; set; }
        public string Coordinates { get; set; }
        public long? FloorPlanId { get; set; }
        public double Rotation { get; set; }
    }
}
