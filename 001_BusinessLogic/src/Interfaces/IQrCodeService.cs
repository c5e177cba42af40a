/*
 * Declares QR code handling: URL, regex and character-count properties, reading a value from a
 * full code, validating a code, and async validation of a code for a mixed penetration.
 */
using System.Threading.Tasks;
using Models;

namespace BusinessLogic.Interfaces
{
	public interface IQrCodeService
	{
		string QrCodeUrl { get; }

		string QrRegexExpression { get; }

		int CharsCount { get; }

		string ValidateAndGetQrCodeValue(string fullQrCode);

		bool ValidateQrCode(string qrCode);

		Task<bool> ValidateQrCodeForMixed(PenetrationEntity penetration, string qrCode);
	}
}
