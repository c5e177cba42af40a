/*
 * Declares async validation of a whole penetration or only its label, plus a label length limit.
 */
using System.Threading.Tasks;
using Models;

namespace BusinessLogic.Interfaces
{
	public interface IPenetrationValidationService
	{
		int ItemLabelMaxLength { get; }

		Task<bool> Validate(PenetrationEntity penetration);

		Task<bool> ValidatePenetrationLabel(PenetrationEntity penetration);
	}
}
