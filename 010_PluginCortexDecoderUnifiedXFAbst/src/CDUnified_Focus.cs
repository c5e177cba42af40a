/*
 * Focus modes used by SetFocus and checked by IsFocusModeSupported.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public enum CDUnified_Focus
	{
		Auto,
		NearFixed,
		FarFixed,
	};
}
