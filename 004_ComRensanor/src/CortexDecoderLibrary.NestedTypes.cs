// Written for this build: the nested types of com.rensanor.CortexDecoderLibrary that the binding's own members take or
// return (setFocus, getSupportedFocusModes, setDecoderResolution, getSizeForROI, currentSizeOfDecoderVideo, setCallback)
// and that none of the shipped files holds. Only what the binding uses: each one's Java name and the constructor that
// wraps a Java reference.
using System;
using Android.Runtime;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {

		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Focus", DoNotGenerateAcw=true)]
		public sealed class Focus : global::Java.Lang.Enum {
			internal Focus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Resolution", DoNotGenerateAcw=true)]
		public sealed class Resolution : global::Java.Lang.Enum {
			internal Resolution (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Size", DoNotGenerateAcw=true)]
		public class Size : global::Java.Lang.Object {
			protected Size (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$CortexDecoderLibraryCallback")]
		public interface ICortexDecoderLibraryCallback : IJavaObject {
		}
	}
}
