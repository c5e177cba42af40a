/*
 * Binds the Java enum whose constants Straight2of5Properties.ChecksumProperties holds.
 * ChecksumDisabled, ChecksumEnabled and ChecksumEnabledStripCheckCharacter read the matching Java
 * static field on each call. ValueOf and Values defer to the Java enum's static methods. All JNI
 * IDs are looked up lazily and cached in statics, and class_ref caches the class handle.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
			[Register ("com/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum", DoNotGenerateAcw=true)]
			public sealed class Symbology2of5PropertiesChecksum : Java.Lang.Enum
			{
				/// <summary>
				/// Static field IDs for the three constants. Each is zero until its property is
				/// first read.
				/// </summary>
				static IntPtr Checksum_Disabled_jfieldId;
				static IntPtr Checksum_Enabled_jfieldId;
				static IntPtr Checksum_EnabledStripCheckCharacter_jfieldId;
				internal static IntPtr java_class_handle;
				static IntPtr id_valueOf_Ljava_lang_String_;
				static IntPtr id_values;

				[Register ("Checksum_Disabled")]
				public static Symbology2of5PropertiesChecksum ChecksumDisabled {
					get {
						if (Checksum_Disabled_jfieldId == IntPtr.Zero)
							Checksum_Disabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Checksum_Disabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// No managed instance is cached here. Each read goes back to the Java
						// static field, and TransferLocalRef hands its local reference to the
						// returned wrapper.
						return Java.Lang.Object.GetObject<Symbology2of5PropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, Checksum_Disabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				[Register ("Checksum_Enabled")]
				public static Symbology2of5PropertiesChecksum ChecksumEnabled {
					get {
						if (Checksum_Enabled_jfieldId == IntPtr.Zero)
							Checksum_Enabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Checksum_Enabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						return Java.Lang.Object.GetObject<Symbology2of5PropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, Checksum_Enabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				[Register ("Checksum_EnabledStripCheckCharacter")]
				public static Symbology2of5PropertiesChecksum ChecksumEnabledStripCheckCharacter {
					get {
						if (Checksum_EnabledStripCheckCharacter_jfieldId == IntPtr.Zero)
							Checksum_EnabledStripCheckCharacter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Checksum_EnabledStripCheckCharacter", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						return Java.Lang.Object.GetObject<Symbology2of5PropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, Checksum_EnabledStripCheckCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				internal static IntPtr class_ref {
					get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum", ref java_class_handle); }
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override Type ThresholdType {
					get { return typeof (Symbology2of5PropertiesChecksum); }
				}

				/// <summary>
				/// The constructor is internal, so code outside this assembly cannot construct one.
				/// Such code obtains values from the static members or from Java fields.
				/// </summary>
				internal Symbology2of5PropertiesChecksum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;", "")]
				public static unsafe Symbology2of5PropertiesChecksum ValueOf (string p0)
				{
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
					// A name that matches no constant makes Java's valueOf throw. The local
					// reference to the Java string made here is still deleted in finally, so
					// failed lookups do not leak it.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						// stackalloc keeps the one-element argument array off the heap. It is
						// valid only for the duration of this method call.
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						return Java.Lang.Object.GetObject<Symbology2of5PropertiesChecksum> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					} finally {
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;", "")]
				public static Symbology2of5PropertiesChecksum[] Values ()
				{
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
					// Java's values() builds a new array on each call, so the managed array
					// returned here is independent of earlier results. The cast works because
					// GetArray is told the element type.
					return (Symbology2of5PropertiesChecksum[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Symbology2of5PropertiesChecksum));
				}
			}
		}
	}
}
