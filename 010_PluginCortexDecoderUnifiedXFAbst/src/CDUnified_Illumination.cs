/*
 * Light settings used by SetIllumination and IsIlluminationSupported.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public enum CDUnified_Illumination
	{
		On,
		Off,
		Auto,
	};
}
