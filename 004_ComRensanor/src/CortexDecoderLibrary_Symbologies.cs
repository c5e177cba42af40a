/*
 * Lets C# code read and change Java decoder settings through JNI. Each wrapper class here stands
 * for an object of the Java class named in its Register attribute, and its properties read and
 * write that Java object's fields directly. The class reference and every field or method ID are
 * looked up on first use and kept in static fields. Constructors either wrap a Java reference they
 * are given or create a new Java instance, taking a type-based path when a managed subclass is
 * being built. SaveProperties calls into Java, while n_SaveProperties lets Java call back into
 * managed overrides. GridMatrixPropertiesPolarity wraps a Java enum and exposes its constants,
 * valueOf and values.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor {
	public partial class CortexDecoderLibrary {

		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$GS1DataBar14Properties", DoNotGenerateAcw=true)]
			public class GS1DataBar14Properties : global::Java.Lang.Object {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='ccaDecodingEnabled']"
				[Register ("ccaDecodingEnabled")]
				public bool CcaDecodingEnabled {
					// Each read goes to the Java object through JNI, so the value is always the
					// Java field's current value. Only the field ID is kept on the managed side.
					get {
						// Zero means the field ID has not been looked up yet. The first access
						// resolves it with the JNI type signature "Z" (Java boolean) and stores it
						// for all later accesses on any instance.
						if (id_ccaDecodingEnabled_jfieldId == IntPtr.Zero)
							id_ccaDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "ccaDecodingEnabled", "Z");
						// Handle is this wrapper's reference to its Java peer, and the read
						// happens against that object.
						return JNIEnv.GetBooleanField (Handle, id_ccaDecodingEnabled_jfieldId);
					}
					// Writes straight into the Java field with no managed validation, so the Java
					// object sees the new value at once.
					set {
						// The getter and setter share one static ID, so whichever accessor runs
						// first does the lookup.
						if (id_ccaDecodingEnabled_jfieldId == IntPtr.Zero)
							id_ccaDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "ccaDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_ccaDecodingEnabled_jfieldId, value);
					}
				}
				/// <summary>
				/// A JNI field ID belongs to the class, not to an instance, so one static value
				/// serves every GS1DataBar14Properties object.
				/// </summary>
				static IntPtr id_ccaDecodingEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='ccbDecodingEnabled']"
				[Register ("ccbDecodingEnabled")]
				public bool CcbDecodingEnabled {
					// Same read-through pattern as CcaDecodingEnabled, bound to the Java boolean
					// field ccbDecodingEnabled.
					get {
						if (id_ccbDecodingEnabled_jfieldId == IntPtr.Zero)
							id_ccbDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "ccbDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_ccbDecodingEnabled_jfieldId);
					}
					set {
						if (id_ccbDecodingEnabled_jfieldId == IntPtr.Zero)
							id_ccbDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "ccbDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_ccbDecodingEnabled_jfieldId, value);
					}
				}
				static IntPtr id_ccbDecodingEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='cccDecodingEnabled']"
				[Register ("cccDecodingEnabled")]
				public bool CccDecodingEnabled {
					// Same pattern again, bound to cccDecodingEnabled. The three composite flags
					// are separate Java fields and are read and written one at a time.
					get {
						if (id_cccDecodingEnabled_jfieldId == IntPtr.Zero)
							id_cccDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "cccDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_cccDecodingEnabled_jfieldId);
					}
					set {
						if (id_cccDecodingEnabled_jfieldId == IntPtr.Zero)
							id_cccDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "cccDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_cccDecodingEnabled_jfieldId, value);
					}
				}
				static IntPtr id_cccDecodingEnabled_jfieldId;

				/// <summary>
				/// Holds the delegate that Java calls when a managed subclass's saveProperties
				/// runs. It stays null until the runtime asks for it.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				/// <summary>
				/// Reached by name: the third argument of SaveProperties' Register attribute is
				/// "GetSavePropertiesHandler". Renaming this method without also changing that
				/// string would break callbacks for subclasses.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					// The delegate is built once and reused. JNINativeWrapper.CreateDelegate wraps
					// n_SaveProperties so that managed exceptions are handled at the JNI boundary.
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Entry point from Java into managed code. jnienv is the JNI environment pointer
				/// and native__this is the Java object whose saveProperties was called.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer is used because the reference belongs to the calling JNI
					// frame. GetObject finds the managed wrapper already paired with that Java
					// object, or makes one.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GS1DataBar14Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GS1DataBar14Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					// This is a virtual call, so a managed override runs. If the override calls
					// base.SaveProperties, that call arrives below with GetType() different from
					// ThresholdType.
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// The main on/off switch, read from the Java boolean field "enabled" like the
					// other flags.
					get {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_enabled_jfieldId);
					}
					set {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, id_enabled_jfieldId, value);
					}
				}
				static IntPtr id_enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='expandedDecodingEnabled']"
				[Register ("expandedDecodingEnabled")]
				public bool ExpandedDecodingEnabled {
					// Bound to expandedDecodingEnabled. Like every flag here, it only changes the
					// Java field when set.
					get {
						if (id_expandedDecodingEnabled_jfieldId == IntPtr.Zero)
							id_expandedDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "expandedDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_expandedDecodingEnabled_jfieldId);
					}
					set {
						if (id_expandedDecodingEnabled_jfieldId == IntPtr.Zero)
							id_expandedDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "expandedDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_expandedDecodingEnabled_jfieldId, value);
					}
				}
				static IntPtr id_expandedDecodingEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='expandedStackDecodingEnabled']"
				[Register ("expandedStackDecodingEnabled")]
				public bool ExpandedStackDecodingEnabled {
					// Bound to expandedStackDecodingEnabled, which is looked up separately from
					// expandedDecodingEnabled.
					get {
						if (id_expandedStackDecodingEnabled_jfieldId == IntPtr.Zero)
							id_expandedStackDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "expandedStackDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_expandedStackDecodingEnabled_jfieldId);
					}
					set {
						if (id_expandedStackDecodingEnabled_jfieldId == IntPtr.Zero)
							id_expandedStackDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "expandedStackDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_expandedStackDecodingEnabled_jfieldId, value);
					}
				}
				static IntPtr id_expandedStackDecodingEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='limitedDecodingEnabled']"
				[Register ("limitedDecodingEnabled")]
				public bool LimitedDecodingEnabled {
					// Bound to limitedDecodingEnabled.
					get {
						if (id_limitedDecodingEnabled_jfieldId == IntPtr.Zero)
							id_limitedDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "limitedDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_limitedDecodingEnabled_jfieldId);
					}
					set {
						if (id_limitedDecodingEnabled_jfieldId == IntPtr.Zero)
							id_limitedDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "limitedDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_limitedDecodingEnabled_jfieldId, value);
					}
				}
				static IntPtr id_limitedDecodingEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/field[@name='stackedDecodingEnabled']"
				[Register ("stackedDecodingEnabled")]
				public bool StackedDecodingEnabled {
					// Bound to stackedDecodingEnabled, the last of this class's boolean flags.
					get {
						if (id_stackedDecodingEnabled_jfieldId == IntPtr.Zero)
							id_stackedDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stackedDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_stackedDecodingEnabled_jfieldId);
					}
					set {
						if (id_stackedDecodingEnabled_jfieldId == IntPtr.Zero)
							id_stackedDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stackedDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, id_stackedDecodingEnabled_jfieldId, value);
					}
				}
				static IntPtr id_stackedDecodingEnabled_jfieldId;

				/// <summary>
				/// Holds the class reference that FindClass fills in. Zero until class_ref is first
				/// read.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						// Passing java_class_handle by ref lets FindClass store the class on the
						// first call and return it afterwards. The '$' separators are the Java
						// binary names of nested classes.
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$GS1DataBar14Properties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Gives the Java class that this binding stands for. SaveProperties uses it as the
				/// target of its non-virtual call.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// SaveProperties compares GetType() with this value to tell a plain wrapper from a
				/// managed subclass.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (GS1DataBar14Properties); }
				}

				/// <summary>
				/// Wraps an existing Java object. transfer tells the base class whether the wrapper
				/// takes over javaReference or must leave it to the caller.
				/// </summary>
				protected GS1DataBar14Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// Cached method ID of the Java no-argument constructor, used only on the
				/// bound-class path below.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public GS1DataBar14Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// JNI signature of a constructor with no parameters and a void result. Both
					// creation paths use it.
					const string __id = "()V";
					
					// The base call can already attach a peer, for example when Java created the
					// object and is activating its managed side. Creating a second Java object
					// here would orphan that first peer.
					if (Handle != IntPtr.Zero)
						return;

					// An empty argument array that matches the "()V" signature.
					global::Android.Runtime.JValue[] __args = new global::Android.Runtime.JValue [0];
					// For a managed subclass, the Java object must be an instance of the Java type
					// registered for that subclass, so its overridden methods route back to
					// managed code. StartCreateInstance is given GetType() for this reason.
					if (GetType () != typeof (GS1DataBar14Properties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args),
								JniHandleOwnership.TransferLocalRef);
						// Runs the Java constructor on the allocated object. The return skips the
						// bound-class path.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
						return;
					}

					// Reached only when the exact type is GS1DataBar14Properties. The constructor
					// ID is resolved once, then reused.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// TransferLocalRef hands the new local reference to SetHandle, which takes
					// ownership of it.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor, __args),
							JniHandleOwnership.TransferLocalRef);
					// The object is allocated first and then constructed, so Handle is valid
					// before the Java constructor runs.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, __args);
				}

				/// <summary>
				/// Cached method ID for saveProperties, resolved on the first call.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GS1DataBar14Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// Resolved against class_ref with signature "()V" (no arguments, no result).
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// A plain wrapper uses a normal virtual call. For a subclass, a virtual call
					// would land in the Java override, which comes back through n_SaveProperties
					// into the managed override and repeats forever. The non-virtual call on
					// ThresholdClass runs the Java base implementation instead. In the else branch
					// the method ID is looked up on every call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			public partial class GridMatrixProperties : global::Java.Lang.Object {

				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// Same lazy ID lookup as GS1DataBar14Properties.SaveProperties, against this
					// class's own class_ref.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// Same dispatch rule: a virtual call for the exact type, and a non-virtual
					// call to the Java base method when a managed subclass calls base.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity", DoNotGenerateAcw=true)]
			public sealed class GridMatrixPropertiesPolarity : global::Java.Lang.Enum {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity']/field[@name='GridMatrixPropertiesPolarity_DarkOnLight']"
				[Register ("GridMatrixPropertiesPolarity_DarkOnLight")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity GridMatrixPropertiesPolarityDarkOnLight {
					// Returns the Java enum constant. Each read goes to Java rather than to a
					// stored managed value.
					get {
						// The signature "L...;" names the field's type as the enum class itself,
						// which JNI needs in order to find a static object field.
						if (GridMatrixPropertiesPolarity_DarkOnLight_jfieldId == IntPtr.Zero)
							GridMatrixPropertiesPolarity_DarkOnLight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GridMatrixPropertiesPolarity_DarkOnLight", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
						// GetStaticObjectField returns a new local reference. TransferLocalRef
						// passes its ownership to GetObject, which may return a wrapper that
						// already exists for the same Java constant.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, GridMatrixPropertiesPolarity_DarkOnLight_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Static field ID shared by every read of the DarkOnLight constant.
				/// </summary>
				static IntPtr GridMatrixPropertiesPolarity_DarkOnLight_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity']/field[@name='GridMatrixPropertiesPolarity_Either']"
				[Register ("GridMatrixPropertiesPolarity_Either")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity GridMatrixPropertiesPolarityEither {
					// Same pattern for the Either constant.
					get {
						if (GridMatrixPropertiesPolarity_Either_jfieldId == IntPtr.Zero)
							GridMatrixPropertiesPolarity_Either_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GridMatrixPropertiesPolarity_Either", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, GridMatrixPropertiesPolarity_Either_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Cached ID for the Either field.
				/// </summary>
				static IntPtr GridMatrixPropertiesPolarity_Either_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity']/field[@name='GridMatrixPropertiesPolarity_LightOnDark']"
				[Register ("GridMatrixPropertiesPolarity_LightOnDark")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity GridMatrixPropertiesPolarityLightOnDark {
					// Same pattern for the LightOnDark constant.
					get {
						if (GridMatrixPropertiesPolarity_LightOnDark_jfieldId == IntPtr.Zero)
							GridMatrixPropertiesPolarity_LightOnDark_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GridMatrixPropertiesPolarity_LightOnDark", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity> (JNIEnv.GetStaticObjectField (class_ref, GridMatrixPropertiesPolarity_LightOnDark_jfieldId), JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Cached ID for the LightOnDark field.
				/// </summary>
				static IntPtr GridMatrixPropertiesPolarity_LightOnDark_jfieldId;

				/// <summary>
				/// Class reference for the enum, filled on first use through class_ref.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						// Cached through the ref argument in the same way as the other wrappers,
						// under the enum's nested Java name.
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity", ref java_class_handle);
					}
				}

				/// <summary>
				/// Internal, so code outside this assembly gets values only from the static
				/// properties, ValueOf or Values, never by constructing them.
				/// </summary>
				internal GridMatrixPropertiesPolarity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// Cached static method ID for valueOf(String).
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity ValueOf (string p0)
				{
					// Resolved with GetStaticMethodID because valueOf is static on the Java enum
					// class.
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
					// Converts p0 to a Java string. This makes a local reference that must be
					// freed afterwards.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					// The try/finally frees the string reference even when the Java call throws.
					// Java's Enum.valueOf rejects a name that matches no constant.
					try {
						// One JValue on the stack for the single string argument. No heap
						// allocation is needed for such a short call.
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// The returned constant arrives as a local reference and is handed to
						// GetObject with TransferLocalRef. For example, the name
						// "GridMatrixPropertiesPolarity_Either" yields the same Java constant as
						// GridMatrixPropertiesPolarityEither.
						global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity __ret = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
						return __ret;
					} finally {
						// Released in all cases. Only the string reference is freed here, since
						// GetObject already owns the result.
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				/// <summary>
				/// Cached static method ID for values().
				/// </summary>
				static IntPtr id_values;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity']/method[@name='values' and count(parameter)=0]"
				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity[] Values ()
				{
					// Its signature ends in "[L...;", which marks an array of the enum type.
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
					// Java returns a new array of all constants in declaration order. GetArray
					// converts it into a managed array of wrappers and takes over the local
					// reference.
					return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity));
				}

				/// <summary>
				/// Used as the Java class for this wrapper when the base class needs one.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// Matches the sealed wrapper type. A sealed class cannot have managed subclasses,
				/// so instances always equal this type.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (GridMatrixPropertiesPolarity); }
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HanXinCodeProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$HanXinCodeProperties", DoNotGenerateAcw=true)]
			public class HanXinCodeProperties : global::Java.Lang.Object {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HanXinCodeProperties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Same read-through boolean binding as in GS1DataBar14Properties. This class
					// has only the one flag.
					get {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_enabled_jfieldId);
					}
					set {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, id_enabled_jfieldId, value);
					}
				}
				static IntPtr id_enabled_jfieldId;

				/// <summary>
				/// Class reference for HanXinCodeProperties, filled on first use.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$HanXinCodeProperties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (HanXinCodeProperties); }
				}

				/// <summary>
				/// Wraps an existing Java object. transfer decides who owns javaReference.
				/// </summary>
				protected HanXinCodeProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// Constructor ID for this class only. It is kept apart from the other classes' IDs
				/// because method IDs belong to a class.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HanXinCodeProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.HanXinCodeProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public HanXinCodeProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// No-argument constructor signature, shared by both creation paths.
					const string __id = "()V";
					
					// Skips creation if the base call has already attached a Java peer.
					if (Handle != IntPtr.Zero)
						return;

					global::Android.Runtime.JValue[] __args = new global::Android.Runtime.JValue [0];
					// A managed subclass needs its own registered Java type, so its instance is
					// created by type rather than through the bound class's constructor ID.
					if (GetType () != typeof (HanXinCodeProperties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
						return;
					}

					// Bound-class path: resolve "<init>" once, then allocate and construct.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, __args);
				}

				/// <summary>
				/// Callback delegate for this class, separate from GS1DataBar14Properties'
				/// delegate.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				/// <summary>
				/// Looked up by the name given in this class's SaveProperties Register attribute.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Java-to-managed entry for HanXinCodeProperties.saveProperties overrides.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// Finds or creates the managed wrapper without taking ownership of the
					// caller's reference.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.HanXinCodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.HanXinCodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HanXinCodeProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// Resolved against this class's own class_ref, not a shared one.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// Virtual Java call for the exact type, non-virtual base call for subclasses.
					// The subclass case prevents a managed override that calls base from looping
					// back through n_SaveProperties.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HongKong2of5Properties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$HongKong2of5Properties", DoNotGenerateAcw=true)]
			public class HongKong2of5Properties : global::Java.Lang.Object {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HongKong2of5Properties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Single boolean switch, read and written in place on the Java object.
					get {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_enabled_jfieldId);
					}
					set {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, id_enabled_jfieldId, value);
					}
				}
				static IntPtr id_enabled_jfieldId;

				/// <summary>
				/// Class reference for HongKong2of5Properties, filled on first use.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$HongKong2of5Properties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (HongKong2of5Properties); }
				}

				/// <summary>
				/// Wrapping constructor, used when a Java reference already exists.
				/// </summary>
				protected HongKong2of5Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HongKong2of5Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.HongKong2of5Properties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public HongKong2of5Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Same signature and two creation paths as the other property classes.
					const string __id = "()V";
					
					if (Handle != IntPtr.Zero)
						return;

					global::Android.Runtime.JValue[] __args = new global::Android.Runtime.JValue [0];
					// The subclass path creates the subclass's registered Java type. The exact
					// type falls through to the cached "<init>" ID.
					if (GetType () != typeof (HongKong2of5Properties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor, __args),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the newly allocated object after SetHandle has
					// taken its reference.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, __args);
				}

				/// <summary>
				/// Delegate for Java calls into managed SaveProperties overrides of this class.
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
				/// Finds the managed wrapper for the Java caller and runs its virtual
				/// SaveProperties.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.HongKong2of5Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.HongKong2of5Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.HongKong2of5Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// The method ID is lazily resolved once per class.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");

					// The same virtual versus non-virtual choice as the sibling classes, so base
					// calls from overrides reach the Java implementation.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.IATA2of5Properties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$IATA2of5Properties", DoNotGenerateAcw=true)]
			public partial class IATA2of5Properties : global::Java.Lang.Object {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.IATA2of5Properties']/field[@name='checksumProperties']"
				[Register ("checksumProperties")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Symbology2of5PropertiesChecksum ChecksumProperties {
					// Returns the Java object stored in checksumProperties, wrapped for C#. Each
					// read asks Java again, so replacing the field from Java is visible.
					get {
						// The object signature names the Java class
						// Symbology2of5PropertiesChecksum, which must match the Java field's
						// declared type for the lookup to succeed.
						if (id_checksumProperties_jfieldId == IntPtr.Zero)
							id_checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// GetObjectField gives a local reference that GetObject takes over through
						// TransferLocalRef.
						global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Symbology2of5PropertiesChecksum __ret = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.Symbology2of5PropertiesChecksum> (JNIEnv.GetObjectField (Handle, id_checksumProperties_jfieldId), JniHandleOwnership.TransferLocalRef);
						return __ret;
					}
					// Stores a reference to value's Java peer in the field. The managed wrapper
					// itself is not stored.
					set {
						if (id_checksumProperties_jfieldId == IntPtr.Zero)
							id_checksumProperties_jfieldId = JNIEnv.GetFieldID (class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Symbology2of5PropertiesChecksum;");
						// Makes a local reference to value's Java object for the duration of the
						// call.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							// JNI keeps its own reference from the Java field, so the local one is
							// no longer needed after this call.
							JNIEnv.SetField (Handle, id_checksumProperties_jfieldId, local_value);
						} finally {
							// Freed in finally so that a failing SetField does not leak the local
							// reference.
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}
				static IntPtr id_checksumProperties_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.IATA2of5Properties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Same boolean binding as the other classes' Enabled properties.
					get {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, id_enabled_jfieldId);
					}
					set {
						if (id_enabled_jfieldId == IntPtr.Zero)
							id_enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, id_enabled_jfieldId, value);
					}
				}
				static IntPtr id_enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.IATA2of5Properties']/field[@name='minimumLength']"
				[Register ("minimumLength")]
				public int MinimumLength {
					// The signature "I" marks a Java int field. The managed side passes any int
					// through unchanged, with no range check.
					get {
						if (id_minimumLength_jfieldId == IntPtr.Zero)
							id_minimumLength_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumLength", "I");
						return JNIEnv.GetIntField (Handle, id_minimumLength_jfieldId);
					}
					// The new length is written straight into the Java object.
					set {
						if (id_minimumLength_jfieldId == IntPtr.Zero)
							id_minimumLength_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumLength", "I");
						JNIEnv.SetField (Handle, id_minimumLength_jfieldId, value);
					}
				}
				static IntPtr id_minimumLength_jfieldId;

				static IntPtr id_ctor;
				static Delegate cb_saveProperties;
				static IntPtr id_saveProperties;

				/// <summary>
				/// Class reference for IATA2of5Properties, filled on first use.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						// Cached through the ref argument, so later reads of class_ref skip the
						// lookup.
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$IATA2of5Properties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Gives the Java class that this binding stands for, as in the other wrappers.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}
			}
		}
	}
}
