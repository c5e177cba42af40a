/*
 * Declares DMC string handling: a validity check, reading batch, serial and article numbers from a
 * code, an emptiness check on those three parts, and an async uniqueness query by project,
 * category and optional penetration id.
 */
using System.Threading.Tasks;

namespace BusinessLogic.Interfaces
{
	public interface IDmcCodeService
	{
		bool IsDmcCodeValid(string dmc);

		string GetBatchNumberFromDmc(string dmc);

		string GetSerialNumberFromDmc(string dmc);

		string GetArticleNumberFromDmc(string dmc);

		Task<bool> IsUniqueDmc(long projectId, long categoryId, long? penetrationId, string article, string batch, string serial);

		bool IsDmcCodeEmpty(string article, string batch, string serial);
	}
}
