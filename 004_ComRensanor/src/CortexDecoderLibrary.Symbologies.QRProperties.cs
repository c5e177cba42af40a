/*
 * Wraps a Java QRProperties object through its JNI handle. MirrorDecodingEnabled,
 * Model1DecodingEnabled and Polarity read and write fields of the Java instance directly, so no
 * value is kept on the managed side. Each member resolves the class through class_ref and caches
 * the field or method ID it needs in a static on first use. SaveProperties runs the Java
 * saveProperties method, and n_SaveProperties lets Java reach a managed subclass's override.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
			public partial class QRProperties : Java.Lang.Object
			{
				[Register ("mirrorDecodingEnabled")]
				public bool MirrorDecodingEnabled {
					get {
						// The field ID is looked up once with the JNI signature "Z" (boolean).
						// Getter and setter share the same static, so whichever runs first fills
						// it.
						if (mirrorDecodingEnabled_jfieldId == IntPtr.Zero)
							mirrorDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mirrorDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, mirrorDecodingEnabled_jfieldId);
					}
					set {
						if (mirrorDecodingEnabled_jfieldId == IntPtr.Zero)
							mirrorDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mirrorDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, mirrorDecodingEnabled_jfieldId, value);
					}
				}

				[Register ("model1DecodingEnabled")]
				public bool Model1DecodingEnabled {
					get {
						if (model1DecodingEnabled_jfieldId == IntPtr.Zero)
							model1DecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "model1DecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, model1DecodingEnabled_jfieldId);
					}
					set {
						if (model1DecodingEnabled_jfieldId == IntPtr.Zero)
							model1DecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "model1DecodingEnabled", "Z");
						JNIEnv.SetField (Handle, model1DecodingEnabled_jfieldId, value);
					}
				}

				[Register ("polarity")]
				public QRPropertiesPolarity Polarity {
					get {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
						// GetObjectField returns a new local reference, and TransferLocalRef hands
						// it to the wrapper, which then owns it.
						return Java.Lang.Object.GetObject<QRPropertiesPolarity> (JNIEnv.GetObjectField (Handle, polarity_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$QRPropertiesPolarity;");
						// A local reference is made for the value and deleted in finally, so a
						// throwing SetField does not leak it.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, polarity_jfieldId, native_value);
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				/// <summary>
				/// FindClass with ref java_class_handle looks the class up on first use and reuses
				/// the stored handle afterwards.
				/// </summary>
				internal static IntPtr class_ref {
					get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$QRProperties", ref java_class_handle); }
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override Type ThresholdType {
					get { return typeof (QRProperties); }
				}

				protected QRProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public QRProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (Handle != IntPtr.Zero)
						return;

					// A managed subclass is created through its own Java type so that Java calls
					// to its overrides reach managed code. Only the exact type uses the cached
					// base constructor ID.
					if (GetType () != typeof (QRProperties)) {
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

				/// <summary>
				/// Called from Java on instances of managed subclasses. DoNotTransfer is used
				/// because native__this belongs to the JNI caller.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					QRProperties __this = Java.Lang.Object.GetObject<QRProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}

				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// A subclass gets a nonvirtual call to the Java base method. A virtual one
					// would dispatch back to the managed override and recurse when that override
					// calls base.SaveProperties.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}
		}
	}
}
