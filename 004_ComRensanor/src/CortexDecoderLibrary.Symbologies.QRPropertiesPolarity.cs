/*
 * Wraps the Java enum of QR polarity choices as a sealed managed type whose instances are built
 * from Java references through the internal constructor. The three static properties each read a
 * Java static field on every access and wrap the returned reference. ValueOf and Values call the
 * enum's own static methods. Field and method IDs are looked up on first use and cached in the
 * statics below, and class_ref caches the class handle.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
			[Register ("com/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity", DoNotGenerateAcw=true)]
			public sealed class QRPropertiesPolarity : Java.Lang.Enum
			{
				/// <summary>
				/// Cached static field IDs, one per constant. Each stays zero until the matching
				/// property is first read.
				/// </summary>
				static IntPtr QRPropertiesPolarity_DarkOnLight_jfieldId;
				static IntPtr QRPropertiesPolarity_Either_jfieldId;
				static IntPtr QRPropertiesPolarity_LightOnDark_jfieldId;
				internal static IntPtr java_class_handle;
				static IntPtr id_valueOf_Ljava_lang_String_;
				static IntPtr id_values;

				[Register ("QRPropertiesPolarity_DarkOnLight")]
				public static QRPropertiesPolarity QRPropertiesPolarityDarkOnLight {
					get {
						if (QRPropertiesPolarity_DarkOnLight_jfieldId == IntPtr.Zero)
							QRPropertiesPolarity_DarkOnLight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QRPropertiesPolarity_DarkOnLight", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
						// Each read fetches the static field again and hands its fresh local
						// reference to the wrapper through TransferLocalRef. The ID lookup is the
						// only step that is cached.
						return Java.Lang.Object.GetObject<QRPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, QRPropertiesPolarity_DarkOnLight_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				[Register ("QRPropertiesPolarity_Either")]
				public static QRPropertiesPolarity QRPropertiesPolarityEither {
					get {
						if (QRPropertiesPolarity_Either_jfieldId == IntPtr.Zero)
							QRPropertiesPolarity_Either_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QRPropertiesPolarity_Either", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
						return Java.Lang.Object.GetObject<QRPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, QRPropertiesPolarity_Either_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				[Register ("QRPropertiesPolarity_LightOnDark")]
				public static QRPropertiesPolarity QRPropertiesPolarityLightOnDark {
					get {
						if (QRPropertiesPolarity_LightOnDark_jfieldId == IntPtr.Zero)
							QRPropertiesPolarity_LightOnDark_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QRPropertiesPolarity_LightOnDark", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
						return Java.Lang.Object.GetObject<QRPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, QRPropertiesPolarity_LightOnDark_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				internal static IntPtr class_ref {
					get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity", ref java_class_handle); }
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override Type ThresholdType {
					get { return typeof (QRPropertiesPolarity); }
				}

				internal QRPropertiesPolarity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;", "")]
				public static unsafe QRPropertiesPolarity ValueOf (string p0)
				{
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
					// The name is copied into a new Java string whose local reference is freed in
					// finally, whether or not valueOf throws. Java's enum valueOf accepts only an
					// exact constant name and throws for any other.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						// One JValue slot on the stack holds the single string argument for the
						// call.
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						return Java.Lang.Object.GetObject<QRPropertiesPolarity> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					} finally {
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;", "")]
				public static QRPropertiesPolarity[] Values ()
				{
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
					// GetArray turns the returned Java array into a managed array of wrappers and
					// takes over its local reference. Java's values() returns the constants in
					// declaration order.
					return (QRPropertiesPolarity[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (QRPropertiesPolarity));
				}
			}
		}
	}
}
