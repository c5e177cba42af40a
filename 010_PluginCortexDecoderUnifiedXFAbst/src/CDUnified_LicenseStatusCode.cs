/*
 * Result codes SetLicenseKey returns, with the explicit numeric values 0, 2 and 3.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public enum CDUnified_LicenseStatusCode
	{
		LicenseActivated = 0,
		LicenseExpired = 2,
		LicenseInvalid = 3,
	};
}
