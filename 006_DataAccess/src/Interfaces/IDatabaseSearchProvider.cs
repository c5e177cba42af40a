/*
 * Declares text searches over projects, hierarchies and items by substring, plus item lookup by QR
 * code, each returning a list of typed search results.
 */
using Models.SearchResults;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataAccess.Interfaces
{
    public interface IDatabaseSearchProvider
    {
        Task<List<ProjectSearchResult>> GetProjects(string searchSubstring);
        Task<List<HierarchySearchResult>> GetHierarchies(string searchSubstring);
		Task<List<ItemSearchResult>> GetItems(string searchSubstring);
        Task<List<ItemSearchResult>> GetItemsByQrCode(string qrCode);
    }
}
