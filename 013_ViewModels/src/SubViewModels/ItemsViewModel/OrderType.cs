/*
 * Sort keys for item lists, each turned into a comparer by IComparerFactory.
 */
namespace ViewModels.SubViewModels.ItemsViewModel
{
    public enum OrderType
    {
        Title,
        Date,
        Installer,
        MainProduct,
    }
}
