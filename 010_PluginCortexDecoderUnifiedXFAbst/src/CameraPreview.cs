/*
 * Declares a Xamarin.Forms view whose bindable Camera property selects the rear or front camera,
 * Rear by default.
 */
using Xamarin.Forms;

namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public class CameraPreview : View
	{
		public static readonly BindableProperty CameraProperty = BindableProperty.Create (propertyName: "Camera",
		returnType: typeof(CameraOptions), 
		declaringType: typeof(CameraPreview),
		defaultValue: CameraOptions.Rear);
	
		public CameraOptions Camera {
			get { return (CameraOptions)GetValue (CameraProperty); }
			set { SetValue (CameraProperty, value); }
		}
	}

	/// <summary>
	/// This enum is separate from CDUnified_CameraType, which the decoder interface uses instead.
	/// </summary>
	public enum CameraOptions { Rear, Front };
}
