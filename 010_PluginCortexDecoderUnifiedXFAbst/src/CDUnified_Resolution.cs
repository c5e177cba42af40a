/*
 * Camera capture sizes used by SetResolution and IsResolutionSupported.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public enum CDUnified_Resolution
	{
		Resolution_1920x1080,
		Resolution_1280x720,
		Resolution_640x480,
	};
}
