/*
 * Chooses the back or front camera for SetCameraType and support checks.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public enum CDUnified_CameraType
	{
		BackCamera,
		FrontCamera,
	};
}
