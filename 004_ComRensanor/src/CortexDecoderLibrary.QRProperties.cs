/*
 * Binds the Java enabled boolean field as the Enabled property, resolving the JNI field ID once
 * into a static and then reading or writing it on Handle.
 */
using Android.Runtime;
using System;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {
		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.QRProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$QRProperties", DoNotGenerateAcw=true)]
			public partial class QRProperties : global::Java.Lang.Object {

				static IntPtr enabled_jfieldId;

				static IntPtr mirrorDecodingEnabled_jfieldId;

				static IntPtr model1DecodingEnabled_jfieldId;

				static IntPtr polarity_jfieldId;

				internal static IntPtr java_class_handle;

				static IntPtr id_ctor;

				static Delegate cb_saveProperties;

				static IntPtr id_saveProperties;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.QRProperties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					get {
						// The getter and setter share this ID. "Z" is the JNI signature of a Java
						// boolean, so GetBooleanField and the bool SetField overload match it.
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}
			}
		}
	}
}
