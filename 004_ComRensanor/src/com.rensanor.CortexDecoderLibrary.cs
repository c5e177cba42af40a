/*
 * Exposes Java option classes and enums nested under the decoder library's Symbologies class to
 * .NET through JNI, for use with Xamarin.Android. Each property class reads and writes Java
 * instance fields through the object's Handle, and looks up each JNI field or method ID only on
 * first use, keeping it in a static for later calls on any instance. The enum wrappers return Java
 * enum constants read from static fields, plus the enum's valueOf and values methods.
 * SaveProperties picks a virtual or nonvirtual Java call depending on whether the instance is
 * exactly the bound type. The n_SaveProperties callbacks let Java code reach a managed override of
 * that method. Class references are resolved lazily through FindClass and cached in each type's
 * java_class_handle.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {

		public partial class Symbologies : global::Java.Lang.Object {

			public partial class Code93Properties : global::Java.Lang.Object {

				/// <summary>
				/// The "()V" signature means no arguments and a void return.
				/// GetSavePropertiesHandler is named as the factory for the delegate that Java
				/// subclasses call back into.
				/// </summary>
				[global::Android.Runtime.Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// A zero ID means the lookup has not run yet. After the first call the method
					// ID is reused by every instance.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// For an exact instance of the bound type, a virtual Java call is correct. For
					// a managed subclass, the Java object's override calls back into managed
					// SaveProperties, so a virtual call from a base call would loop forever. The
					// nonvirtual call on ThresholdClass reaches the Java base implementation
					// instead.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixProperties", DoNotGenerateAcw=true)]
			public partial class DataMatrixProperties : global::Java.Lang.Object {
				/// <summary>
				/// Holds the JNI ID of the Java no-argument constructor. It is filled on first
				/// construction of this exact type.
				/// </summary>
				static IntPtr id_ctor;

				/// <summary>
				/// The object starts with a null handle, and the code then creates the matching
				/// Java object. A managed subclass gets an instance of its own Java peer type,
				/// while this exact type gets an instance of the bound Java class.
				/// </summary>
				[Register (".ctor", "()V", "")]
				public unsafe DataMatrixProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A handle already attached at this point means a Java peer exists. Creating a
					// second Java object would orphan it, so construction stops here.
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					// A managed subclass needs its own Java peer class so that Java calls can be
					// routed to its overrides. Using class_ref here would create a plain base
					// object with no callbacks.
					if (GetType () != typeof (DataMatrixProperties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// StartCreateInstance only allocates the object. FinishCreateInstance runs
						// the "()V" constructor on it, so both calls are needed, in this order.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
						return;
					}


					// The constructor ID is cached on first use, just like the method and field
					// IDs further down.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// TransferLocalRef hands the local reference returned by allocation to
					// SetHandle, which takes ownership of it. The constructor then runs on the
					// handle that was just stored.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				}

				// Constructor that is called by the runtime
				protected DataMatrixProperties (IntPtr javaReference, JniHandleOwnership transfer)
					: base (javaReference, transfer) {}

				/// <summary>
				/// Caches the JNI ID of the Java saveProperties method for the virtual-call path.
				/// </summary>
				static IntPtr id_saveProperties;

				/// <summary>
				/// Follows the same dispatch as Code93Properties.SaveProperties, here against the
				/// DataMatrix Java class.
				/// </summary>
				[global::Android.Runtime.Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// Only the virtual path reuses the cached ID. The nonvirtual branch resolves
					// the method ID against ThresholdClass on every call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

				/// <summary>
				/// The runtime calls this factory when it registers native methods for a Java peer
				/// of a managed subclass. The delegate is built once and kept in cb_saveProperties
				/// so that later registrations reuse it.
				/// </summary>
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "HAA0302:DisplayClass allocation for anonymous method (https://github.com/xamarin/xamarin-android/wiki/Java.Interop-Performance#haa0302)", Justification = "Reviewed.")]
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// This is the entry point Java calls when saveProperties runs on a peer of a
				/// managed subclass. jnienv is the calling thread's JNI environment and
				/// native__this is the Java object.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer is used because the incoming reference belongs to the JNI call
					// frame and must not be released here. The call resolves the existing managed
					// peer for the Java object.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					// Dispatches virtually, so a managed override runs. Inside that override a
					// base call goes through the nonvirtual branch of SaveProperties.
					__this.SaveProperties ();
				}
				static Delegate cb_saveProperties;
				/// <summary>
				/// The Java class whose saveProperties implementation the nonvirtual call targets.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// Declared with new so that it hides the base class's cache. FindClass fills it by
				/// reference on first use, and later class_ref reads return the cached class.
				/// </summary>
				internal static new IntPtr java_class_handle;
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Compared against GetType() to choose between virtual and nonvirtual dispatch,
				/// and in the constructor to spot managed subclasses.
				/// </summary>
				protected override global::System.Type ThresholdType{
					get { return typeof (DataMatrixProperties); }
				}

				/// <summary>
				/// Caches the field ID shared by the Enabled getter and setter. Whichever accessor
				/// runs first performs the lookup.
				/// </summary>
				static IntPtr enabled_jfieldId;
				[Register ("enabled")]
				public bool Enabled {
					get {
						// "Z" is the JNI signature for a Java boolean field. The value is read
						// directly from the Java object each time, with nothing cached on the
						// managed side.
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						try {
							JNIEnv.SetField (Handle, enabled_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// The same pattern as Enabled, applied to the Java extendedRectEnabled boolean
				/// field.
				/// </summary>
				static IntPtr extendedRectEnabled_jfieldId;
				[Register ("extendedRectEnabled")]
				public bool ExtendedRectEnabled {
					get {
						if (extendedRectEnabled_jfieldId == IntPtr.Zero)
							extendedRectEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "extendedRectEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, extendedRectEnabled_jfieldId);
					}
					set {
						if (extendedRectEnabled_jfieldId == IntPtr.Zero)
							extendedRectEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "extendedRectEnabled", "Z");
						try {
							JNIEnv.SetField (Handle, extendedRectEnabled_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// The same pattern as Enabled, applied to the Java mirrorDecodingEnabled boolean
				/// field.
				/// </summary>
				static IntPtr mirrorDecodingEnabled_jfieldId;
				[Register ("mirrorDecodingEnabled")]
				public bool MirrorDecodingEnabled {
					get {
						if (mirrorDecodingEnabled_jfieldId == IntPtr.Zero)
							mirrorDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mirrorDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, mirrorDecodingEnabled_jfieldId);
					}
					set {
						if (mirrorDecodingEnabled_jfieldId == IntPtr.Zero)
							mirrorDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mirrorDecodingEnabled", "Z");
						try {
							JNIEnv.SetField (Handle, mirrorDecodingEnabled_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// This field holds a reference to a Java enum object rather than a primitive, so
				/// its signature names the polarity enum class.
				/// </summary>
				static IntPtr polarity_jfieldId;
				[Register ("polarity")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity Polarity {
					get {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");
						// GetObjectField returns a new local reference. TransferLocalRef lets
						// GetObject take ownership of it while producing the managed wrapper for
						// the enum constant.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity> (JNIEnv.GetObjectField (Handle, polarity_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");
						// The managed wrapper is turned into a JNI local reference for the
						// SetField call.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, polarity_jfieldId, native_value);
						} finally {
							// Once SetField has run, the Java field holds its own reference, so
							// the temporary local reference is deleted even if the call throws.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}
			}

			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity", DoNotGenerateAcw=true)]
			public sealed partial class DataMatrixPropertiesPolarity : global::Java.Lang.Enum {

				/// <summary>
				/// Caches the static field ID for the DarkOnLight constant.
				/// </summary>
				static IntPtr DataMatrixPropertiesPolarity_DarkOnLight_jfieldId;

				/// <summary>
				/// The Java enum constant is exposed as a static C# property, not as a C# enum
				/// value. Compare instances by identity or with Equals.
				/// </summary>
				[Register ("DataMatrixPropertiesPolarity_DarkOnLight")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity DataMatrixPropertiesPolarityDarkOnLight {
					get {
						// GetStaticFieldID looks the field up on the class, not on an instance.
						// The "L...;" signature gives the enum class as the field's type.
						if (DataMatrixPropertiesPolarity_DarkOnLight_jfieldId == IntPtr.Zero)
							DataMatrixPropertiesPolarity_DarkOnLight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DataMatrixPropertiesPolarity_DarkOnLight", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");
						// Each read fetches the static field again and wraps the returned local
						// reference, taking ownership of it.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, DataMatrixPropertiesPolarity_DarkOnLight_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Caches the static field ID for the Either constant. It is resolved on first
				/// access, like DarkOnLight.
				/// </summary>
				static IntPtr DataMatrixPropertiesPolarity_Either_jfieldId;

				[Register ("DataMatrixPropertiesPolarity_Either")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity DataMatrixPropertiesPolarityEither {
					get {
						if (DataMatrixPropertiesPolarity_Either_jfieldId == IntPtr.Zero)
							DataMatrixPropertiesPolarity_Either_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DataMatrixPropertiesPolarity_Either", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, DataMatrixPropertiesPolarity_Either_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Caches the static field ID for the LightOnDark constant.
				/// </summary>
				static IntPtr DataMatrixPropertiesPolarity_LightOnDark_jfieldId;

				[Register ("DataMatrixPropertiesPolarity_LightOnDark")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity DataMatrixPropertiesPolarityLightOnDark {
					get {
						if (DataMatrixPropertiesPolarity_LightOnDark_jfieldId == IntPtr.Zero)
							DataMatrixPropertiesPolarity_LightOnDark_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DataMatrixPropertiesPolarity_LightOnDark", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, DataMatrixPropertiesPolarity_LightOnDark_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Caches the Java enum class reference. The static field lookups, valueOf and
				/// values all use it.
				/// </summary>
				internal static new IntPtr java_class_handle;
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity", ref java_class_handle);
					}
				}

				// Constructor that is called by the runtime
				internal DataMatrixPropertiesPolarity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// Caches the JNI ID of the enum's static valueOf(String) method.
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;

				/// <summary>
				/// Looks a constant up by its Java name. Java enum valueOf throws for a name that
				/// matches no constant, and that exception reaches the caller.
				/// </summary>
				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity ValueOf (string p0)
				{
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");

					// The managed string is copied into a new Java string local reference, which
					// the finally block releases.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						// A single stack-allocated JValue holds the one argument for the JNI call.
						// It needs no cleanup once the method returns.
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// The returned enum constant arrives as a local reference, and
						// TransferLocalRef passes its ownership to the wrapper.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);	} finally {
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				/// <summary>
				/// Caches the JNI ID of the enum's static values() method.
				/// </summary>
				static IntPtr id_values;

				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity[] Values ()
				{
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$DataMatrixPropertiesPolarity;");
					// values() returns a new Java array of all constants in declaration order.
					// GetArray takes ownership of it and builds a managed array of wrappers.
					return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity));
				}

				/// <summary>
				/// ThresholdClass and ThresholdType tie this wrapper to the Java enum class, using
				/// the same mechanism as the property classes.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (DataMatrixPropertiesPolarity); }
				}

			}

			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$DLProperties", DoNotGenerateAcw=true)]
			public sealed partial class DLProperties : global::Java.Lang.Enum {

				/// <summary>
				/// Caches the static field ID for the Disabled constant of this two-constant Java
				/// enum wrapper.
				/// </summary>
				static IntPtr DLProperties_Disabled_jfieldId;

				[Register ("DLProperties_Disabled")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties DLPropertiesDisabled {
					get {
						// The lookup runs only while the cached ID is zero. Every later read
						// reuses the ID.
						if (DLProperties_Disabled_jfieldId == IntPtr.Zero)
							DLProperties_Disabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DLProperties_Disabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties> (JNIEnv.GetStaticObjectField (class_ref, DLProperties_Disabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				static IntPtr DLProperties_Enabled_jfieldId;

				[Register ("DLProperties_Enabled")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties DLPropertiesEnabled {
					get {
						if (DLProperties_Enabled_jfieldId == IntPtr.Zero)
							DLProperties_Enabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DLProperties_Enabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties> (JNIEnv.GetStaticObjectField (class_ref, DLProperties_Enabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Works like the polarity enum's class cache, but for the DLProperties Java class.
				/// </summary>
				internal static new IntPtr java_class_handle;
				internal static new global::System.IntPtr class_ref {
					get {
						return global::Android.Runtime.JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$DLProperties", ref java_class_handle);
					}
				}

				// Constructor that is called by the runtime
				internal DLProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// Caches the ID of valueOf(String) for this enum.
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;

				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties ValueOf (string p0)
				{
					// Follows the same flow as the polarity ValueOf: build a Java string, pass one
					// JValue, wrap the result, then delete the string reference.
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;");

					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// An unknown name makes the Java side throw. The finally block still
						// deletes the string reference.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);	} finally {
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				static IntPtr id_values;

				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties[] Values ()
				{
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$DLProperties;");
					// Returns both constants as a managed array in Java declaration order.
					return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DLProperties));
				}

				/// <summary>
				/// Lets the runtime map Java objects of this class back to this wrapper type.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (DLProperties); }
				}

			}

			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$DutchPostProperties", DoNotGenerateAcw=true)]
			public partial class DutchPostProperties : global::Java.Lang.Object {
				/// <summary>
				/// Holds the cached constructor ID. The constructor below repeats the
				/// subclass-aware creation used by DataMatrixProperties.
				/// </summary>
				static IntPtr id_ctor;

				[Register (".ctor", "()V", "")]
				public unsafe DutchPostProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Returns early when a Java peer is already attached, so no second Java object
					// is created.
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					// A managed subclass is instantiated through its own Java peer type so that
					// its overrides can be reached from Java.
					if (GetType () != typeof (DutchPostProperties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
						return;
					}


					// Only the exact DutchPostProperties type reaches this point and uses the
					// cached "<init>" ID.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				}

				// Constructor that is called by the runtime
				protected DutchPostProperties (IntPtr javaReference, JniHandleOwnership transfer)
					: base (javaReference, transfer) {}

				/// <summary>
				/// Caches the saveProperties method ID for the virtual-call path.
				/// </summary>
				static IntPtr id_saveProperties;

				[global::Android.Runtime.Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// Uses the same virtual-or-nonvirtual choice as the other SaveProperties
					// methods, for the same reason: it prevents a managed override's base call
					// from recursing.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

				/// <summary>
				/// Builds the callback delegate once and caches it for native registration of Java
				/// subclasses.
				/// </summary>
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "HAA0302:DisplayClass allocation for anonymous method (https://github.com/xamarin/xamarin-android/wiki/Java.Interop-Performance#haa0302)", Justification = "Reviewed.")]
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// The Java-to-managed callback. It resolves the existing peer without taking
				/// ownership of the call-frame reference and then calls the possibly overridden
				/// SaveProperties.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DutchPostProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.DutchPostProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
				static Delegate cb_saveProperties;
				/// <summary>
				/// Gives the nonvirtual path its target, the DutchPostProperties Java class.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				internal static new IntPtr java_class_handle;
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$DutchPostProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Matching this type exactly selects virtual dispatch in SaveProperties and direct
				/// class creation in the constructor.
				/// </summary>
				protected override global::System.Type ThresholdType{
					get { return typeof (DutchPostProperties); }
				}

				/// <summary>
				/// Caches the ID of the single boolean field this class exposes. It is shared by
				/// both accessors.
				/// </summary>
				static IntPtr enabled_jfieldId;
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
						try {
							JNIEnv.SetField (Handle, enabled_jfieldId, value);
						} finally {
						}
					}
				}

			}

			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$EAN13Properties", DoNotGenerateAcw=true)]
			public partial class EAN13Properties : global::Java.Lang.Object {
				/// <summary>
				/// Java field and method IDs in this class are cached per type in statics, so they
				/// are independent of the other property classes.
				/// </summary>
				static IntPtr id_ctor;

				// Constructor that is called by the runtime
				protected EAN13Properties (IntPtr javaReference, JniHandleOwnership transfer)
					: base (javaReference, transfer) {}

				static IntPtr id_saveProperties;

				static Delegate cb_saveProperties;
				/// <summary>
				/// Names the Java class that identifies this wrapper type to the runtime.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				internal static new IntPtr java_class_handle;
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$EAN13Properties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Identifies this exact wrapper type, in contrast to any managed subclass of it.
				/// </summary>
				protected override global::System.Type ThresholdType{
					get { return typeof (EAN13Properties); }
				}

				/// <summary>
				/// Reads and writes the Java enabled boolean directly on the object, looking up the
				/// field ID only on first access.
				/// </summary>
				static IntPtr enabled_jfieldId;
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
						try {
							JNIEnv.SetField (Handle, enabled_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// Each boolean option below caches its own field ID and reads or writes the Java
				/// field directly, with no managed copy that could go stale.
				/// </summary>
				static IntPtr stripCheckDigitEnabled_jfieldId;
				[Register ("stripCheckDigitEnabled")]
				public bool StripCheckDigitEnabled {
					get {
						if (stripCheckDigitEnabled_jfieldId == IntPtr.Zero)
							stripCheckDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripCheckDigitEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripCheckDigitEnabled_jfieldId);
					}
					set {
						if (stripCheckDigitEnabled_jfieldId == IntPtr.Zero)
							stripCheckDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripCheckDigitEnabled", "Z");
						try {
							JNIEnv.SetField (Handle, stripCheckDigitEnabled_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// Maps to the Java supplement2DigitEnable boolean field.
				/// </summary>
				static IntPtr supplement2DigitEnable_jfieldId;
				[Register ("supplement2DigitEnable")]
				public bool Supplement2DigitEnable {
					get {
						if (supplement2DigitEnable_jfieldId == IntPtr.Zero)
							supplement2DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement2DigitEnable", "Z");
						return JNIEnv.GetBooleanField (Handle, supplement2DigitEnable_jfieldId);
					}
					set {
						if (supplement2DigitEnable_jfieldId == IntPtr.Zero)
							supplement2DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement2DigitEnable", "Z");
						try {
							JNIEnv.SetField (Handle, supplement2DigitEnable_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// Maps to the Java supplement5DigitEnable boolean field. It is separate from the
				/// two-digit flag, so each can be set on its own.
				/// </summary>
				static IntPtr supplement5DigitEnable_jfieldId;
				[Register ("supplement5DigitEnable")]
				public bool Supplement5DigitEnable {
					get {
						if (supplement5DigitEnable_jfieldId == IntPtr.Zero)
							supplement5DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement5DigitEnable", "Z");
						return JNIEnv.GetBooleanField (Handle, supplement5DigitEnable_jfieldId);
					}
					set {
						if (supplement5DigitEnable_jfieldId == IntPtr.Zero)
							supplement5DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement5DigitEnable", "Z");
						try {
							JNIEnv.SetField (Handle, supplement5DigitEnable_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// Maps to the Java supplementAddSpace boolean field. It uses the same lazy
				/// field-ID lookup as the other options.
				/// </summary>
				static IntPtr supplementAddSpace_jfieldId;
				[Register ("supplementAddSpace")]
				public bool SupplementAddSpace {
					get {
						if (supplementAddSpace_jfieldId == IntPtr.Zero)
							supplementAddSpace_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementAddSpace", "Z");
						return JNIEnv.GetBooleanField (Handle, supplementAddSpace_jfieldId);
					}
					set {
						if (supplementAddSpace_jfieldId == IntPtr.Zero)
							supplementAddSpace_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementAddSpace", "Z");
						try {
							JNIEnv.SetField (Handle, supplementAddSpace_jfieldId, value);
						} finally {
						}
					}
				}

				/// <summary>
				/// Maps to the Java supplementRequired boolean field. The lookup and access pattern
				/// is the same as the other options.
				/// </summary>
				static IntPtr supplementRequired_jfieldId;
				[Register ("supplementRequired")]
				public bool SupplementRequired {
					get {
						if (supplementRequired_jfieldId == IntPtr.Zero)
							supplementRequired_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementRequired", "Z");
						return JNIEnv.GetBooleanField (Handle, supplementRequired_jfieldId);
					}
					set {
						if (supplementRequired_jfieldId == IntPtr.Zero)
							supplementRequired_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementRequired", "Z");
						try {
							JNIEnv.SetField (Handle, supplementRequired_jfieldId, value);
						} finally {
						}
					}
				}

			}
		}
	}
}

#pragma warning restore 1591
