// Written for this build: the nested types of com.rensanor.CortexDecoderLibrary that the binding's own members take or
// return (setFocus, getSupportedFocusModes, setDecoderResolution, getSizeForROI, currentSizeOfDecoderVideo, setCallback)
// and that none of the shipped files holds. Only what the binding uses: each one's Java name and the constructor that
// wraps a Java reference; and Focus's valueOf, by which the decoder plug-in names the focus mode it sets.
using System;
using Android.Runtime;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {

		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Focus", DoNotGenerateAcw=true)]
		public sealed class Focus : global::Java.Lang.Enum {
			internal Focus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Focus", ref java_class_handle); }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// The focus mode of that name (the plug-in's setFocus names it as the abstraction does).
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Focus;", "")]
			public static unsafe Focus ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Focus;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<Focus> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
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
