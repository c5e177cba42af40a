/*
 * Binds a Java class that has an object field dlParsing, a boolean field enabled and a no-argument
 * saveProperties method to a managed wrapper. Field and method IDs are resolved lazily into static
 * fields and reused by every instance. java_class_handle holds the class reference that class_ref
 * resolves once. Construction either adopts an existing Java reference or allocates a new Java
 * object, and Java calls to saveProperties enter through n_SaveProperties.
 */
using Android.Runtime;
using System;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {
		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PDF417Properties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$PDF417Properties", DoNotGenerateAcw=true)]
			public partial class PDF417Properties : global::Java.Lang.Object {

				/// <summary>
				/// Shared by the getter and setter of DlParsing. Zero means the ID has not been
				/// looked up yet.
				/// </summary>
				static IntPtr dlParsing_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PDF417Properties']/field[@name='dlParsing']"
				[Register ("dlParsing")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties DlParsing {
					get {
						if (dlParsing_jfieldId == IntPtr.Zero)
							dlParsing_jfieldId = JNIEnv.GetFieldID (class_ref, "dlParsing", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;");
						// The local reference from GetObjectField is passed with TransferLocalRef,
						// so the wrapper machinery owns and releases it.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties> (JNIEnv.GetObjectField (Handle, dlParsing_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (dlParsing_jfieldId == IntPtr.Zero)
							dlParsing_jfieldId = JNIEnv.GetFieldID (class_ref, "dlParsing", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;");
						// Deleting the temporary local reference in the finally block keeps the
						// local reference table from growing when the setter runs in a loop or
						// SetField throws.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, dlParsing_jfieldId, local_value);
						} finally {
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				static IntPtr enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PDF417Properties']/field[@name='enabled']"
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
				/// Filled in by JNIEnv.FindClass the first time class_ref is read, then reused
				/// instead of searching for the class again.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$PDF417Properties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (PDF417Properties); }
				}

				/// <summary>
				/// Wraps an existing Java object. transfer decides whether this wrapper takes over
				/// javaReference.
				/// </summary>
				protected PDF417Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PDF417Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.PDF417Properties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe PDF417Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// If a Java peer is already attached after the base constructor, construction
					// ends without creating a new Java object.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// Subclasses are created from their own runtime type with the "()V"
						// signature, not from class_ref, so the Java object matches the managed
						// type.
						if (GetType () != typeof (PDF417Properties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// The constructor ID is looked up only once. SetHandle must take the new
						// reference before FinishCreateInstance calls <init>.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Holds the delegate built by GetSavePropertiesHandler, so it is created only once
				/// and stays referenced while Java may call it.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer is used because native__this is a reference owned by the
					// calling JNI frame.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PDF417Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PDF417Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PDF417Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// Subclasses use a nonvirtual call to the Java implementation, so an override
					// that calls base.SaveProperties does not re-enter itself through Java
					// dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}
		}
	}
}
