/*
 * Exposes Java settings objects for the Codabar, Codablock F, Code 11 and Code 128 symbologies to
 * .NET through JNI, plus Java enums that select checksum handling for Codabar and Code 11. Each
 * properties class wraps one Java object handle. Its properties read and write the Java instance
 * fields directly, with no copy kept on the .NET side, and SaveProperties calls the Java
 * saveProperties method. The checksum classes expose their Java enum constants as static
 * properties, along with ValueOf and Values. Every class resolves its Java class through FindClass
 * into a static handle, caches member IDs in static fields on first use, and releases the
 * temporary local references it creates.
 */
using System.Runtime.CompilerServices;
using Android.Runtime;


using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Java.Lang;

namespace Com.Rensanor {
	/// <java-name>
	/// com/rensanor/CortexDecoderLibrary
	/// </java-name>
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {

		public partial class Symbologies : global::Java.Lang.Object {


			public partial class CodabarProperties : global::Java.Lang.Object {
				/// <summary>
				/// Field ID for the Java boolean, looked up on first property access; IntPtr.Zero
				/// means not yet resolved. A JNI field ID stays valid while its class is loaded, so
				/// one lookup serves every instance.
				/// </summary>
				static IntPtr stripStartStopCharactersEnabled_jfieldId;
				/// <summary>
				/// Filled in by class_ref on its first call through FindClass's ref parameter, so
				/// later calls reuse the class reference instead of searching again.
				/// </summary>
				internal static IntPtr java_class_handle;
				/// <summary>
				/// Method ID of the Java no-argument constructor; the public constructor resolves
				/// it only when it is creating exactly this type.
				/// </summary>
				static IntPtr id_ctor;
				/// <summary>
				/// Delegate the runtime binds to Java's saveProperties for managed subclasses; the
				/// static field keeps one instance referenced and reused for as long as Java may
				/// call it.
				/// </summary>
				static Delegate cb_saveProperties;
				/// <summary>
				/// Method ID of saveProperties, used only on the virtual-call branch of
				/// SaveProperties.
				/// </summary>
				static IntPtr id_saveProperties;

				/// <java-name>
				/// stripStartStopCharactersEnabled
				/// </java-name>
				[global::Android.Runtime.Register ("stripStartStopCharactersEnabled")]
				public bool StripStartStopCharactersEnabled {
					// Reads the Java field on every access, so a change made on the Java side is
					// seen at once.
					get {
						// "Z" is the JNI signature for boolean; a wrong name or signature fails
						// only at run time, when this lookup runs.
						if (stripStartStopCharactersEnabled_jfieldId == IntPtr.Zero)
							stripStartStopCharactersEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripStartStopCharactersEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripStartStopCharactersEnabled_jfieldId);
					}
					// Writes straight through to the Java instance; Handle must still refer to a
					// live Java object for the call to work.
					set {
						if (stripStartStopCharactersEnabled_jfieldId == IntPtr.Zero)
							stripStartStopCharactersEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripStartStopCharactersEnabled", "Z");
						JNIEnv.SetField (Handle, stripStartStopCharactersEnabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Uses the binary name, where '$' separates nesting levels:
				/// CortexDecoderLibrary$Symbologies$CodabarProperties names CodabarProperties
				/// inside Symbologies inside CortexDecoderLibrary.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$CodabarProperties", ref java_class_handle);
					}
				}
		
				/// <summary>
				/// Together with ThresholdType, marks where bound code ends and managed subclasses
				/// begin; SaveProperties compares GetType() against ThresholdType to choose its
				/// call style.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}
		
				protected override global::System.Type ThresholdType {
					get { return typeof (CodabarProperties); }
				}

				/// <summary>
				/// Wraps an existing Java reference instead of creating a new object; transfer says
				/// whether the wrapper takes over that reference or only borrows it.
				/// </summary>
				protected CodabarProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.CodabarProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.CodabarProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public CodabarProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A nonzero Handle means a Java object is already attached, so creating a
					// second one here would leave two Java objects for one wrapper.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// A managed subclass needs a Java object of its own Java type so that Java
						// calls reach its overrides, so creation starts from GetType() and not
						// from this Java class.
						if (GetType () != typeof (CodabarProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// Exact-type path: resolve the constructor ID once, allocate the object,
						// then let FinishCreateInstance run the constructor; TransferLocalRef
						// hands the new local reference to the wrapper to manage.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

#pragma warning disable 0169
				/// <summary>
				/// Named in the Register attribute on SaveProperties; the runtime asks it for the
				/// delegate when it routes Java's saveProperties to a .NET override.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Entry point for calls from Java. DoNotTransfer is used because native__this
				/// belongs to the calling JNI frame and must not be deleted here. The virtual call
				/// then reaches any .NET override.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.CodabarProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// Resolved once and kept; the non-virtual branch below looks its ID up on each
					// call.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// For exactly this type, a normal virtual call lets Java dispatch choose the
					// method. For a managed subclass, the Java method is called non-virtually; a
					// virtual call would route back into the .NET override, so an override calling
					// base.SaveProperties() would recurse without end.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			/// <summary>
			/// Java enum wrapper with an internal constructor: instances come only from the static
			/// properties, ValueOf or Values. DoNotGenerateAcw=true means the Java class already
			/// exists, so no Java type is produced for it.
			/// </summary>
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum", DoNotGenerateAcw=true)]
			public sealed class CodabarPropertiesChecksum : global::Java.Lang.Enum {
				/// <summary>
				/// Static field ID for the Disabled constant, resolved on first read.
				/// </summary>
				static IntPtr CodabarPropertiesChecksum_Disabled_jfieldId;

				/// <java-name>
				/// CodabarPropertiesChecksum_Disabled
				/// </java-name>
				[global::Android.Runtime.Register ("CodabarPropertiesChecksum_Disabled")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum CodabarPropertiesChecksumDisabled {
					// Each read fetches the constant again; the enum value itself is fixed in
					// Java, and only the local reference is new, which TransferLocalRef hands to
					// the returned wrapper.
					get {
						if (CodabarPropertiesChecksum_Disabled_jfieldId == IntPtr.Zero)
							CodabarPropertiesChecksum_Disabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CodabarPropertiesChecksum_Disabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, CodabarPropertiesChecksum_Disabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Same lazy lookup as the Disabled constant, for the Enabled constant.
				/// </summary>
				static IntPtr CodabarPropertiesChecksum_Enabled_jfieldId;

				/// <java-name>
				/// CodabarPropertiesChecksum_Enabled
				/// </java-name>
				[global::Android.Runtime.Register ("CodabarPropertiesChecksum_Enabled")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum CodabarPropertiesChecksumEnabled {
					get {
						if (CodabarPropertiesChecksum_Enabled_jfieldId == IntPtr.Zero)
							CodabarPropertiesChecksum_Enabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CodabarPropertiesChecksum_Enabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, CodabarPropertiesChecksum_Enabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Field ID for the third constant, which follows the same lookup pattern.
				/// </summary>
				static IntPtr CodabarPropertiesChecksum_EnabledStripCheckCharacter_jfieldId;

				/// <java-name>
				/// CodabarPropertiesChecksum_EnabledStripCheckCharacter
				/// </java-name>
				[global::Android.Runtime.Register ("CodabarPropertiesChecksum_EnabledStripCheckCharacter")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum CodabarPropertiesChecksumEnabledStripCheckCharacter {
					get {
						if (CodabarPropertiesChecksum_EnabledStripCheckCharacter_jfieldId == IntPtr.Zero)
							CodabarPropertiesChecksum_EnabledStripCheckCharacter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CodabarPropertiesChecksum_EnabledStripCheckCharacter", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, CodabarPropertiesChecksum_EnabledStripCheckCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				internal static IntPtr java_class_handle;
				/// <summary>
				/// Resolves the enum's Java class once and reuses the handle cached in
				/// java_class_handle.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum", ref java_class_handle);
					}
				}
		
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}
		
				/// <summary>
				/// The class is sealed, so GetType() always equals this type and no managed
				/// subclass boundary exists.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (CodabarPropertiesChecksum); }
				}

				/// <summary>
				/// Used by the runtime when wrapping references returned from Java, such as those
				/// from the static properties.
				/// </summary>
				internal CodabarPropertiesChecksum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Static method ID for valueOf(String), resolved on first call.
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum ValueOf (string p0)
				{
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;");
					// Copies p0 into a new Java string local reference, which finally always
					// deletes, even when the Java call throws.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						// One-slot stack buffer holding the single JNI argument, the string
						// reference.
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// Java's valueOf matches the exact, case-sensitive constant name, such as
						// "CodabarPropertiesChecksum_Enabled", and throws for a name that matches
						// no constant.
						var __rm = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
						return __rm;
					} finally {
						// Releasing the string here keeps repeated calls, including failing ones,
						// from filling the JNI local reference table.
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				/// <summary>
				/// Static method ID for values(), resolved on first call.
				/// </summary>
				static IntPtr id_values;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum']/method[@name='values' and count(parameter)=0]"
				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum[] Values ()
				{
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$CodabarPropertiesChecksum;");
					try {
						// Java's values() returns a new array on each call; GetArray converts it
						// into a .NET array of wrappers in Java declaration order and takes over
						// the array's local reference.
						return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodabarPropertiesChecksum));
					} finally {
					}
				}

			}

			/// <summary>
			/// Codablock F settings: one boolean field, plus the same constructor and
			/// SaveProperties pattern as CodabarProperties.
			/// </summary>
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$CodablockFProperties", DoNotGenerateAcw=true)]
			public class CodablockFProperties : global::Java.Lang.Object {
				/// <summary>
				/// Field ID for "enabled", shared by the getter and the setter and resolved by
				/// whichever runs first.
				/// </summary>
				static IntPtr enabled_jfieldId;

				/// <java-name>
				/// enabled
				/// </java-name>
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Returns the Java boolean as it currently stands on the Java object.
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Writes the flag straight into the Java object; nothing is stored on the
						// .NET side.
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				internal static IntPtr java_class_handle;
				/// <summary>
				/// Binary name of the nested Java class; it must match the Java class exactly or
				/// FindClass fails.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$CodablockFProperties", ref java_class_handle);
					}
				}
		
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}
		
				/// <summary>
				/// SaveProperties compares against this type to decide between a virtual and a
				/// non-virtual call.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (CodablockFProperties); }
				}

				/// <summary>
				/// Wraps a Java reference the runtime already holds, without creating a new object.
				/// </summary>
				protected CodablockFProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.CodablockFProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.CodablockFProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public CodablockFProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Skips creation when a Java object is already attached.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// A managed subclass gets a Java object of its own Java type so that its
						// overrides are reachable from Java.
						if (GetType () != typeof (CodablockFProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// Exact-type path, with the constructor ID resolved once and then reused.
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
				/// Cached handler delegate, created on first request and then reused.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Called from Java; the incoming reference is borrowed, hence DoNotTransfer.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodablockFProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.CodablockFProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				/// <summary>
				/// Method ID for saveProperties on the virtual-call branch.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.CodablockFProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// Subclasses take the non-virtual branch so a base call from an override does
					// not re-enter the override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			/// <summary>
			/// Code 11 settings: a checksum enum field and two boolean fields, plus the constructor
			/// and SaveProperties pattern used above.
			/// </summary>
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$Code11Properties", DoNotGenerateAcw=true)]
			public class Code11Properties : global::Java.Lang.Object {
				/// <summary>
				/// Field ID for the enum-typed field "checksumProperties", resolved on first
				/// access.
				/// </summary>
				static IntPtr checksumProperties_jfieldId;

				/// <java-name>
				/// checksumProperties
				/// </java-name>
				[global::Android.Runtime.Register ("checksumProperties")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum ChecksumProperties {
					get {
						if (checksumProperties_jfieldId == IntPtr.Zero)
							checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
						// Wraps the local reference to the current enum value and hands it to the
						// wrapper; the value reflects whatever the Java object holds at the moment
						// of the read.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum> (JNIEnv.GetObjectField (Handle, checksumProperties_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (checksumProperties_jfieldId == IntPtr.Zero)
							checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
						// Creates a fresh local reference for value; JNI's SetField stores its own
						// reference in the field, so this temporary one is deleted in finally.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, checksumProperties_jfieldId, native_value);
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				/// <summary>
				/// Field ID for the "enabled" boolean.
				/// </summary>
				static IntPtr enabled_jfieldId;

				/// <java-name>
				/// enabled
				/// </java-name>
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Reads the live Java value on each access.
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Field ID for the "stripChecksumDigitsEnabled" boolean.
				/// </summary>
				static IntPtr stripChecksumDigitsEnabled_jfieldId;

				/// <java-name>
				/// stripChecksumDigitsEnabled
				/// </java-name>
				[global::Android.Runtime.Register ("stripChecksumDigitsEnabled")]
				public bool StripChecksumDigitsEnabled {
					get {
						if (stripChecksumDigitsEnabled_jfieldId == IntPtr.Zero)
							stripChecksumDigitsEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripChecksumDigitsEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripChecksumDigitsEnabled_jfieldId);
					}
					set {
						if (stripChecksumDigitsEnabled_jfieldId == IntPtr.Zero)
							stripChecksumDigitsEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripChecksumDigitsEnabled", "Z");
						// Writes the flag through to the Java object.
						JNIEnv.SetField (Handle, stripChecksumDigitsEnabled_jfieldId, value);
					}
				}

				internal static IntPtr java_class_handle;
				/// <summary>
				/// Resolves and caches the Code11Properties Java class.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$Code11Properties", ref java_class_handle);
					}
				}
		
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}
		
				protected override global::System.Type ThresholdType {
					// The exact-type check in SaveProperties compares against this value.
					get { return typeof (Code11Properties); }
				}

				/// <summary>
				/// Wraps an existing Java reference without creating a new object.
				/// </summary>
				protected Code11Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.Code11Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.Code11Properties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public Code11Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// An already attached Java object means nothing is left to create.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// A subclass gets a Java object of its own Java type so that its overrides
						// are reachable from Java.
						if (GetType () != typeof (Code11Properties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// Exact-type creation through the cached constructor ID.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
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
				/// Supplies the cached delegate the runtime binds to saveProperties.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// Resolves the .NET object for the borrowed Java reference, then dispatches
					// virtually.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.Code11Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// Resolved once, for the virtual branch below.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// Same split as the other SaveProperties methods: a virtual call for the exact
					// type, a non-virtual call for subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			/// <summary>
			/// Java enum selecting Code 11 checksum handling, with the same static accessors,
			/// ValueOf and Values as CodabarPropertiesChecksum.
			/// </summary>
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum", DoNotGenerateAcw=true)]
			public sealed class Code11PropertiesChecksum : global::Java.Lang.Enum {
				/// <summary>
				/// Static field ID for the Disabled constant.
				/// </summary>
				static IntPtr Code11PropertiesChecksum_Disabled_jfieldId;

				/// <java-name>
				/// Code11PropertiesChecksum_Disabled
				/// </java-name>
				[global::Android.Runtime.Register ("Code11PropertiesChecksum_Disabled")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum Code11PropertiesChecksumDisabled {
					get {
						if (Code11PropertiesChecksum_Disabled_jfieldId == IntPtr.Zero)
							Code11PropertiesChecksum_Disabled_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Code11PropertiesChecksum_Disabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
						// Takes over the local reference returned for the static constant.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, Code11PropertiesChecksum_Disabled_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Static field ID for the Enabled1Digit constant.
				/// </summary>
				static IntPtr Code11PropertiesChecksum_Enabled1Digit_jfieldId;

				/// <java-name>
				/// Code11PropertiesChecksum_Enabled1Digit
				/// </java-name>
				[global::Android.Runtime.Register ("Code11PropertiesChecksum_Enabled1Digit")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum Code11PropertiesChecksumEnabled1Digit {
					get {
						if (Code11PropertiesChecksum_Enabled1Digit_jfieldId == IntPtr.Zero)
							Code11PropertiesChecksum_Enabled1Digit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Code11PropertiesChecksum_Enabled1Digit", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, Code11PropertiesChecksum_Enabled1Digit_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Static field ID for the Enabled2Digit constant.
				/// </summary>
				static IntPtr Code11PropertiesChecksum_Enabled2Digit_jfieldId;

				/// <java-name>
				/// Code11PropertiesChecksum_Enabled2Digit
				/// </java-name>
				[global::Android.Runtime.Register ("Code11PropertiesChecksum_Enabled2Digit")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum Code11PropertiesChecksumEnabled2Digit {
					get {
						if (Code11PropertiesChecksum_Enabled2Digit_jfieldId == IntPtr.Zero)
							Code11PropertiesChecksum_Enabled2Digit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Code11PropertiesChecksum_Enabled2Digit", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum> (JNIEnv.GetStaticObjectField (class_ref, Code11PropertiesChecksum_Enabled2Digit_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				internal static IntPtr java_class_handle;
				/// <summary>
				/// Resolves and caches this enum's Java class.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum", ref java_class_handle);
					}
				}
		
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}
		
				protected override global::System.Type ThresholdType {
					// The class is sealed, so the runtime type always equals this one.
					get { return typeof (Code11PropertiesChecksum); }
				}

				/// <summary>
				/// Used by the runtime when wrapping references returned from Java.
				/// </summary>
				internal Code11PropertiesChecksum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_valueOf_Ljava_lang_String_;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum ValueOf (string p0)
				{
					// Resolves valueOf(String) once for this enum class.
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
					// The Java string copy of p0 is released in finally, whatever the outcome of
					// the call.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// Finds the constant by its exact name, such as
						// "Code11PropertiesChecksum_Enabled2Digit"; any other name makes Java
						// throw.
						var __rm = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
						return __rm;
					} finally {
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				static IntPtr id_values;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum']/method[@name='values' and count(parameter)=0]"
				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum[] Values ()
				{
					// Resolves values() once.
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code11PropertiesChecksum;");
					try {
						// Builds a new .NET array in Java declaration order on each call.
						return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Code11PropertiesChecksum));
					} finally {
					}
				}

			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.Code128Properties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$Code128Properties", DoNotGenerateAcw=true)]
			public partial class Code128Properties : global::Java.Lang.Object {
				/// <summary>
				/// Field ID for the Code 128 "enabled" boolean.
				/// </summary>
				static IntPtr enabled_jfieldId;

				/// <java-name>
				/// enabled
				/// </java-name>
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Reads the live Java value.
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Field ID for "minimumLength"; "I" is the JNI signature for a 32-bit int.
				/// </summary>
				static IntPtr minimumLength_jfieldId;

				/// <java-name>
				/// minimumLength
				/// </java-name>
				[global::Android.Runtime.Register ("minimumLength")]
				public int MinimumLength {
					get {
						if (minimumLength_jfieldId == IntPtr.Zero)
							minimumLength_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumLength", "I");
						// Returns whatever int the Java field holds.
						return JNIEnv.GetIntField (Handle, minimumLength_jfieldId);
					}
					set {
						if (minimumLength_jfieldId == IntPtr.Zero)
							minimumLength_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumLength", "I");
						// Passes value unchecked; a negative or very large int is written as is,
						// and any range rules are left to the Java side.
						JNIEnv.SetField (Handle, minimumLength_jfieldId, value);
					}
				}

				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						// Binary name of the Code128Properties Java class, cached through
						// java_class_handle.
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$Code128Properties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					// The type the base wrapper uses as the managed subclass boundary for this
					// class.
					get { return typeof (Code128Properties); }
				}

				/// <summary>
				/// Wraps a Java reference the runtime already holds, without creating a new object.
				/// </summary>
				protected Code128Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				static Delegate cb_saveProperties;
				static IntPtr id_saveProperties;
			}

		}
	}
}
