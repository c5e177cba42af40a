/*
 * Exposes the licenses as a string-to-string dictionary that keeps its entries ordered by key.
 */
using System.Collections.Generic;

namespace BusinessLogic.Interfaces
{
	public interface ILicensesService
	{
		SortedDictionary<string, string> LicensesDictionary { get; }
	}
}
