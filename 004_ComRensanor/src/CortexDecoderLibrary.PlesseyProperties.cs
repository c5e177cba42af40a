/*
 * Exposes the enabled boolean of a Java object and its no-argument saveProperties method to
 * managed code through JNI, caching each JNI ID in a static the first time it is needed. An
 * instance wraps either a Java reference passed in or a Java object created by the default
 * constructor.
 */
using Android.Runtime;
using System;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {
		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PlesseyProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$PlesseyProperties", DoNotGenerateAcw=true)]
			public partial class PlesseyProperties : global::Java.Lang.Object {

				/// <summary>
				/// JNI field ID for enabled. Both accessors use it, so whichever runs first
				/// resolves it.
				/// </summary>
				static IntPtr enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PlesseyProperties']/field[@name='enabled']"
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
						// The C# bool is passed to the overload for a Java boolean field, which
						// matches the "Z" signature used in the lookup.
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Class reference cached by FindClass. Both class_ref and ThresholdClass go
				/// through it.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$PlesseyProperties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (PlesseyProperties); }
				}

				protected PlesseyProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PlesseyProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.PlesseyProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe PlesseyProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Returns early if a Java peer is already set, so no second Java object is
					// made.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// For a managed subclass, the Java object is created for GetType(), so it
						// is of the Java class tied to that subclass.
						if (GetType () != typeof (PlesseyProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						// StartCreateInstance only allocates the object. FinishCreateInstance runs
						// the Java constructor after SetHandle has given this wrapper the
						// reference.
						SetHandle (
								JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				static Delegate cb_saveProperties;
#pragma warning disable 0169
				/// <summary>
				/// Named in the Register attribute on SaveProperties. Returns the cached delegate
				/// that Java's saveProperties is bound to when a subclass overrides it.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PlesseyProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PlesseyProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PlesseyProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// The exact type makes an ordinary virtual call. A subclass makes a nonvirtual
					// call to this Java class's saveProperties, whose ID is fetched each time, so
					// base calls from an override end in Java.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}
		}
	}
}
