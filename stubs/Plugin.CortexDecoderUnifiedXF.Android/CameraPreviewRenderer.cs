// Stands in for the decoder plug-in's Android renderer of CameraPreview: the decoder library's camera preview view.
using Android.Content;
using Com.Rensanor;
using Plugin.CortexDecoderUnifiedXF.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CameraPreview), typeof(Plugin.CortexDecoderUnifiedXF.Android.CameraPreviewRenderer))]

namespace Plugin.CortexDecoderUnifiedXF.Android
{
    public class CameraPreviewRenderer : ViewRenderer<CameraPreview, global::Android.Views.View>
    {
        public CameraPreviewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CameraPreview> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null || Control != null)
                return;
            // The library has one preview: a page shown before may still hold it.
            var preview = CortexDecoderLibrary.SharedObject(Context).CameraPreview;
            (preview.Parent as global::Android.Views.ViewGroup)?.RemoveView(preview);
            SetNativeControl(preview);
        }
    }
}
