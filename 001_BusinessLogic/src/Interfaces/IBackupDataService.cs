/*
 * Declares a single parameterless async operation, CreateBackup, which returns no result.
 */
using System.Threading.Tasks;

namespace BusinessLogic.Interfaces
{
	public interface IBackupDataService
	{
		Task CreateBackup();
	}
}
