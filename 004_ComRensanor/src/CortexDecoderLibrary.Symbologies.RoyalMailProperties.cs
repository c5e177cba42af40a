/*
 * Wraps the Java RoyalMailProperties object. A single boolean enabled field is read and written
 * directly on the Java instance, and SaveProperties invokes the Java saveProperties method. IDs
 * for the field, constructor and method are fetched once and kept in the statics below, and
 * class_ref caches the class handle.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
			[Register ("com/rensanor/CortexDecoderLibrary$Symbologies$RoyalMailProperties", DoNotGenerateAcw=true)]
			public class RoyalMailProperties : Java.Lang.Object
			{
				/// <summary>
				/// Zero means not yet looked up. Each is filled by the first member that needs it
				/// and is shared by all instances.
				/// </summary>
				static IntPtr enabled_jfieldId;
				internal static IntPtr java_class_handle;
				static IntPtr id_ctor;
				static Delegate cb_saveProperties;
				static IntPtr id_saveProperties;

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
					get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$RoyalMailProperties", ref java_class_handle); }
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override Type ThresholdType {
					get { return typeof (RoyalMailProperties); }
				}

				protected RoyalMailProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public RoyalMailProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (Handle != IntPtr.Zero)
						return;

					// A subclass is instantiated through its own Java type with the "()V"
					// signature so its overrides are reachable from Java. The exact type goes
					// through the cached <init> ID instead.
					if (GetType () != typeof (RoyalMailProperties)) {
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				}

				/// <summary>
				/// Named in the Register attribute of SaveProperties. The delegate is created once
				/// and kept in cb_saveProperties, so the same one is returned on every call.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					RoyalMailProperties __this = Java.Lang.Object.GetObject<RoyalMailProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}

				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// The call is nonvirtual for subclasses, so a managed override that calls base
					// reaches the Java implementation instead of coming back to itself.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}
		}
	}
}
