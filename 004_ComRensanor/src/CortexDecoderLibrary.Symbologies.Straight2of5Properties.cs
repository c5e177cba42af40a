/*
 * Wraps the Java Straight2of5Properties object with two properties that live on the Java side: an
 * enabled flag and a checksum mode taken from the Symbology2of5PropertiesChecksum enum. Getters
 * and setters read or write the Java fields directly, each after a one-time lookup of the field
 * ID. SaveProperties calls the Java saveProperties method, and n_SaveProperties carries Java calls
 * back into a managed override.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
			[Register ("com/rensanor/CortexDecoderLibrary$Symbologies$Straight2of5Properties", DoNotGenerateAcw=true)]
			public class Straight2of5Properties : Java.Lang.Object
			{
				static IntPtr checksumProperties_jfieldId;
				static IntPtr enabled_jfieldId;
				internal static IntPtr java_class_handle;
				static IntPtr id_ctor;
				static Delegate cb_saveProperties;
				static IntPtr id_saveProperties;

				[Register ("checksumProperties")]
				public Symbology2of5PropertiesChecksum ChecksumProperties {
					get {
						if (checksumProperties_jfieldId == IntPtr.Zero)
							checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// Returns a wrapper for whichever enum constant the Java field holds.
						// TransferLocalRef lets the wrapper own the local reference from
						// GetObjectField.
						return Java.Lang.Object.GetObject<Symbology2of5PropertiesChecksum> (JNIEnv.GetObjectField (Handle, checksumProperties_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (checksumProperties_jfieldId == IntPtr.Zero)
							checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// ToLocalJniHandle gives a local reference to the enum constant's Java
						// object. It is released in finally after SetField, even when SetField
						// throws.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, checksumProperties_jfieldId, native_value);
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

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

				internal static IntPtr class_ref {
					get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$Straight2of5Properties", ref java_class_handle); }
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override Type ThresholdType {
					get { return typeof (Straight2of5Properties); }
				}

				/// <summary>
				/// Used when an existing Java reference is wrapped, as GetObject does in
				/// n_SaveProperties. transfer tells whether the wrapper takes over that reference.
				/// </summary>
				protected Straight2of5Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public Straight2of5Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A nonzero Handle means a Java object is already bound, so no new one is
					// made.
					if (Handle != IntPtr.Zero)
						return;

					if (GetType () != typeof (Straight2of5Properties)) {
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				}

				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer is used because native__this is a reference owned by the JNI
					// call, not by the wrapper.
					Straight2of5Properties __this = Java.Lang.Object.GetObject<Straight2of5Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}

				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// Comparing with ThresholdType separates the exact binding type, which may
					// call virtually, from subclasses. Subclasses need the nonvirtual call to
					// avoid re-entering their own override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}
		}
	}
}
