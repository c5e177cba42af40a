/*
 * Managed binding for the Java TelepenProperties object, exposing its boolean enabled field as
 * Enabled, which is read and written directly on the Java instance.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
			[Register ("com/rensanor/CortexDecoderLibrary$Symbologies$TelepenProperties", DoNotGenerateAcw=true)]
			public partial class TelepenProperties : Java.Lang.Object
			{
				/// <summary>
				/// JNI IDs are cached on first use and shared by all instances. Zero means not yet
				/// looked up.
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
					get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$TelepenProperties", ref java_class_handle); }
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override Type ThresholdType {
					get { return typeof (TelepenProperties); }
				}

				/// <summary>
				/// Wraps an existing Java reference. transfer says whether this wrapper takes over
				/// that reference or leaves it with the caller.
				/// </summary>
				protected TelepenProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}
			}
		}
	}
}
