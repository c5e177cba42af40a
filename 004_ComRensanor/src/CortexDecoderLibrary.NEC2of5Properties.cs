/*
 * Lets managed code read and write the checksumProperties and enabled fields of a Java object, and
 * call its saveProperties method, through JNI. Each accessor looks up its JNI field or method ID
 * on first use, keeps it in a static, and then acts on Handle, the reference to the Java peer.
 * Java can also call saveProperties through the handler named in its Register attribute, and that
 * call is routed back to the virtual managed method.
 */
using Android.Runtime;
using System;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {
		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.NEC2of5Properties']"
			public partial class NEC2of5Properties : global::Java.Lang.Object {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.NEC2of5Properties']/field[@name='checksumProperties']"
				[Register ("checksumProperties")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Symbology2of5PropertiesChecksum ChecksumProperties {
					get {
						if (checksumProperties_jfieldId == IntPtr.Zero)
							checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// GetObjectField returns a local reference, and TransferLocalRef hands it
						// to the returned wrapper to release. No object is cached here, so each
						// read goes back to the Java field.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Symbology2of5PropertiesChecksum> (JNIEnv.GetObjectField (Handle, checksumProperties_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (checksumProperties_jfieldId == IntPtr.Zero)
							checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// The value becomes a temporary local reference, and the finally block
						// deletes it even if SetField throws. After that, the Java field refers to
						// the object on its own.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, checksumProperties_jfieldId, local_value);
						} finally {
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.NEC2of5Properties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					get {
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

				/// <summary>
				/// In a JNI class name, $ separates nested classes. FindClass stores the class
				/// reference in java_class_handle on first use and reuses it afterwards.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$NEC2of5Properties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (NEC2of5Properties); }
				}

				protected NEC2of5Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.NEC2of5Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.NEC2of5Properties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe NEC2of5Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (Handle != IntPtr.Zero)
						return;

					try {
						// A managed subclass gets a Java object of the class registered for its
						// runtime type, so Java calls to overridden methods reach the subclass.
						if (GetType () != typeof (NEC2of5Properties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						// Allocation and the constructor call are split so that this wrapper owns
						// the handle before the Java constructor runs.
						SetHandle (
								JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

#pragma warning disable 0169
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Called from Java. It finds the managed wrapper for the Java this without taking
				/// ownership of that reference, which stays with the JNI caller, and then calls the
				/// virtual SaveProperties so that an override runs.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.NEC2of5Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.NEC2of5Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.NEC2of5Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// For the exact bound type, a virtual JNI call lets Java pick the
					// implementation. For a managed subclass, a nonvirtual call runs this Java
					// class's saveProperties, so a base call from an override does not loop back
					// into the override. The method ID in that branch is looked up on every call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}
		}
	}
}
