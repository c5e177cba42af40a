/*
 * Smallest row contract shared by section cells: only a settable Title.
 */
namespace ViewModels.SectionRows
{
    public interface ICellViewModel
    {
        string Title { get; set; }
    }
}
