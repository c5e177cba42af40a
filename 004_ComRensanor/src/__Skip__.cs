/*
 * Wraps four Java settings classes for barcode symbologies (Telepen, Trioptic, UPC-A and UPC-E) so
 * C# code can read and write their boolean fields and call their saveProperties method through
 * JNI. Each property looks up its Java field ID once, keeps it in a static field shared by all
 * instances, and then reads or writes the field on the object behind Handle. Handle must already
 * point at a Java object, so an instance must come from a public constructor or from the runtime
 * wrapping an existing Java object before any property is used. SaveProperties runs in both
 * directions: C# calls go into Java, and the registered handler lets Java calls reach a C#
 * override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rensanor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies']"
		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TelepenProperties']"
			public partial class TelepenProperties : global::Java.Lang.Object {

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TelepenProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.TelepenProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe TelepenProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A non-zero Handle means a Java object is already bound to this wrapper, so
					// the constructor returns rather than creating a second Java object and
					// replacing the first.
					if (Handle != IntPtr.Zero)
						return;

					try {

						// A C# subclass needs a Java object of its own registered Java type rather
						// than the bound class, so that Java calls to overridden methods come back
						// to the subclass.
						if (GetType () != typeof (TelepenProperties)) {
							// StartCreateInstance with a Type allocates the Java object for the
							// subclass's registered Java type. TransferLocalRef hands the returned
							// local reference to SetHandle, which takes ownership of it.
							SetHandle (
									global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							// The Java "()V" constructor runs only after SetHandle has bound the
							// object. Any callback from that constructor can then find this
							// managed wrapper.
							global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// The no-argument constructor ID is looked up only once and then reused by
						// every later construction of the exact bound type.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						// Same two-step order as the subclass branch: first allocate and bind the
						// handle, then run the Java constructor.
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

#pragma warning disable 0169
				/// <summary>
				/// The Register attribute on SaveProperties names this method as a string, so it is
				/// reached by name rather than by a direct call. It returns the delegate that
				/// Java's saveProperties is routed to when a C# subclass overrides it.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					// The delegate is built once and kept in a static field, so every request
					// returns the same instance and that instance stays reachable while native
					// code holds it. CreateDelegate wraps n_SaveProperties so that a managed
					// exception does not cross the JNI boundary unhandled.
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Entry point for a call coming from Java. It receives the JNI environment and the
				/// Java object reference, not a managed object.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer leaves the incoming reference with the caller's JNI frame.
					// GetObject returns the managed wrapper bound to that Java object, and the
					// virtual call then reaches the most derived override.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.TelepenProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.TelepenProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TelepenProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					// The method ID for the bound class is looked up once and reused by the
					// virtual path below.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// Case example: for a plain TelepenProperties, GetType() equals ThresholdType
					// and a normal virtual Java call runs. For a C# subclass that calls
					// base.SaveProperties(), the types differ, so a non-virtual call runs the
					// bound class's Java method. A virtual call there would dispatch back into the
					// subclass override and recurse.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TriopticProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$TriopticProperties", DoNotGenerateAcw=true)]
			public partial class TriopticProperties : global::Java.Lang.Object {


				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TriopticProperties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Getter example: on the first read the field ID is zero, so it is fetched
					// with signature "Z" (Java boolean) before the value is read. Later reads skip
					// the lookup.
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Reads the field on the Java object each time, with no managed copy, so a
						// change made on the Java side shows up on the next get.
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					// The setter repeats the lazy lookup because a set may come before any get has
					// filled the static ID.
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Writes straight into the Java field. Whether the change is stored beyond
						// the object depends on the Java side, for example on a later
						// SaveProperties call.
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TriopticProperties']/field[@name='stripStartStopCharactersEnabled']"
				[Register ("stripStartStopCharactersEnabled")]
				public bool StripStartStopCharactersEnabled {
					// Same lazy-ID pattern as Enabled, on the Java boolean field
					// stripStartStopCharactersEnabled.
					get {
						if (stripStartStopCharactersEnabled_jfieldId == IntPtr.Zero)
							stripStartStopCharactersEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripStartStopCharactersEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripStartStopCharactersEnabled_jfieldId);
					}
					set {
						if (stripStartStopCharactersEnabled_jfieldId == IntPtr.Zero)
							stripStartStopCharactersEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripStartStopCharactersEnabled", "Z");
						JNIEnv.SetField (Handle, stripStartStopCharactersEnabled_jfieldId, value);
					}
				}
				/// <summary>
				/// Field IDs belong to the Java class, not to an instance, so one static value
				/// serves every TriopticProperties object. Zero means the ID has not been looked up
				/// yet.
				/// </summary>
				static IntPtr enabled_jfieldId;
				static IntPtr stripStartStopCharactersEnabled_jfieldId;

				/// <summary>
				/// Hides the base class_ref so that lookups in this class resolve against the
				/// Trioptic Java class.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						// FindClass with a ref argument stores the class reference in
						// java_class_handle on first use and returns it on later calls.
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$TriopticProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Used when an existing Java object is wrapped. The transfer argument tells the
				/// base class whether it takes ownership of javaReference.
				/// </summary>
				protected TriopticProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached no-argument constructor ID. It stays zero until the first direct
				/// construction of TriopticProperties itself.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TriopticProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.TriopticProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe TriopticProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Returns early when a Java object is already bound, such as one activated
					// from the Java side.
					if (Handle != IntPtr.Zero)
						return;

					try {

						// Subclasses take the type-based path so that their own registered Java
						// type is instantiated.
						if (GetType () != typeof (TriopticProperties)) {
							SetHandle (
									global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// The constructor ID is only needed on this exact-type path, so the lookup
						// is placed after the subclass branch.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Holds the single marshaling delegate that GetSavePropertiesHandler creates on
				/// demand.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				/// <summary>
				/// Reached by name through the Register attribute on SaveProperties and not called
				/// directly in this class.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Java-to-C# bridge: finds the managed wrapper for the incoming Java reference and
				/// calls the virtual SaveProperties on it.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.TriopticProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.TriopticProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				/// <summary>
				/// Method ID for the Java saveProperties method, resolved on the first call and
				/// shared by all instances.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.TriopticProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					// Looked up against class_ref, which the virtual branch below uses.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// An exact TriopticProperties instance takes the virtual call. A subclass
					// calling the base method takes the non-virtual call on ThresholdClass, which
					// prevents the call from looping back into its own override. That branch looks
					// up its method ID again on each call instead of using the cache.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

				/// <summary>
				/// Filled in by class_ref through FindClass. It stays zero until the class is first
				/// needed.
				/// </summary>
				internal static IntPtr java_class_handle;

				/// <summary>
				/// Tells the base class which Java class is the bound one. SaveProperties uses it
				/// for non-virtual dispatch.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// The managed type that SaveProperties compares against GetType() to choose
				/// virtual or non-virtual dispatch.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (TriopticProperties); }
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$UPCAProperties", DoNotGenerateAcw=true)]
			public partial class UPCAProperties : global::Java.Lang.Object {


				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='convertToEAN13Enabled']"
				[Register ("convertToEAN13Enabled")]
				public bool ConvertToEAN13Enabled {
					// Mirrors the Java boolean field convertToEAN13Enabled, with the same lazy
					// field-ID lookup used for every property here.
					get {
						if (convertToEAN13Enabled_jfieldId == IntPtr.Zero)
							convertToEAN13Enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEAN13Enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, convertToEAN13Enabled_jfieldId);
					}
					// Each setter does its own lazy lookup, so the order of first get or set does
					// not matter.
					set {
						if (convertToEAN13Enabled_jfieldId == IntPtr.Zero)
							convertToEAN13Enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEAN13Enabled", "Z");
						JNIEnv.SetField (Handle, convertToEAN13Enabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='enabled']"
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

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='stripCheckDigitEnabled']"
				[Register ("stripCheckDigitEnabled")]
				public bool StripCheckDigitEnabled {
					// Mirrors the Java field stripCheckDigitEnabled. The value lives only in the
					// Java object, so the get and set calls need a bound Handle.
					get {
						if (stripCheckDigitEnabled_jfieldId == IntPtr.Zero)
							stripCheckDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripCheckDigitEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripCheckDigitEnabled_jfieldId);
					}
					set {
						if (stripCheckDigitEnabled_jfieldId == IntPtr.Zero)
							stripCheckDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripCheckDigitEnabled", "Z");
						JNIEnv.SetField (Handle, stripCheckDigitEnabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='stripUPCASystemNumberDigitEnabled']"
				[Register ("stripUPCASystemNumberDigitEnabled")]
				public bool StripUPCASystemNumberDigitEnabled {
					get {
						if (stripUPCASystemNumberDigitEnabled_jfieldId == IntPtr.Zero)
							stripUPCASystemNumberDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripUPCASystemNumberDigitEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripUPCASystemNumberDigitEnabled_jfieldId);
					}
					set {
						if (stripUPCASystemNumberDigitEnabled_jfieldId == IntPtr.Zero)
							stripUPCASystemNumberDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripUPCASystemNumberDigitEnabled", "Z");
						JNIEnv.SetField (Handle, stripUPCASystemNumberDigitEnabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='supplement2DigitEnable']"
				[Register ("supplement2DigitEnable")]
				public bool Supplement2DigitEnable {
					// The two supplement flags and the two that follow mirror four separate Java
					// booleans. The wrapper sets none of them from another, so any interplay
					// between them happens on the Java side.
					get {
						if (supplement2DigitEnable_jfieldId == IntPtr.Zero)
							supplement2DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement2DigitEnable", "Z");
						return JNIEnv.GetBooleanField (Handle, supplement2DigitEnable_jfieldId);
					}
					set {
						if (supplement2DigitEnable_jfieldId == IntPtr.Zero)
							supplement2DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement2DigitEnable", "Z");
						JNIEnv.SetField (Handle, supplement2DigitEnable_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='supplement5DigitEnable']"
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
						JNIEnv.SetField (Handle, supplement5DigitEnable_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='supplementAddSpace']"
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
						JNIEnv.SetField (Handle, supplementAddSpace_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/field[@name='supplementRequired']"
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
						JNIEnv.SetField (Handle, supplementRequired_jfieldId, value);
					}
				}
				/// <summary>
				/// One static ID per mapped field. All eight start at zero and each is filled the
				/// first time its property is read or written.
				/// </summary>
				static IntPtr convertToEAN13Enabled_jfieldId;
				static IntPtr enabled_jfieldId;
				static IntPtr stripCheckDigitEnabled_jfieldId;
				static IntPtr stripUPCASystemNumberDigitEnabled_jfieldId;
				static IntPtr supplement2DigitEnable_jfieldId;
				static IntPtr supplement5DigitEnable_jfieldId;
				static IntPtr supplementAddSpace_jfieldId;
				static IntPtr supplementRequired_jfieldId;

				/// <summary>
				/// Resolves the UPC-A Java class and caches it in java_class_handle for all later
				/// field, method and constructor lookups.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$UPCAProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Lets the runtime wrap a Java UPC-A object it already holds without calling the
				/// Java constructor.
				/// </summary>
				protected UPCAProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached ID of the no-argument Java constructor, used only when constructing
				/// UPCAProperties itself.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.UPCAProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe UPCAProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A wrapper that already has a Java object skips creation.
					if (Handle != IntPtr.Zero)
						return;

					try {

						// For a managed subclass, the Java object is created from the subclass's
						// own registered Java type, not from the UPC-A class.
						if (GetType () != typeof (UPCAProperties)) {
							SetHandle (
									global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// Resolved once, then reused by every later direct construction.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Static cache for the delegate that routes Java saveProperties calls into C#.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				/// <summary>
				/// Found through the handler name given in SaveProperties' Register attribute. The
				/// cached delegate wraps n_SaveProperties.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Runs when Java calls saveProperties on an object whose managed type overrides
				/// it. It dispatches to that override through the virtual C# method.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.UPCAProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.UPCAProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				/// <summary>
				/// Shared method ID for saveProperties on the UPC-A class.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCAProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					// Resolved once against class_ref for the virtual dispatch path.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// The exact type calls virtually. A subclass that reaches this base
					// implementation calls the bound class's Java method non-virtually, so Java
					// dispatch cannot loop back into the subclass override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

				/// <summary>
				/// Backing store for the class reference that FindClass fills through its ref
				/// argument.
				/// </summary>
				internal static IntPtr java_class_handle;

				/// <summary>
				/// The Java class used for the non-virtual call in SaveProperties.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// The managed type that SaveProperties compares with GetType() to tell a direct
				/// instance from a subclass.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (UPCAProperties); }
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$UPCEProperties", DoNotGenerateAcw=true)]
			public partial class UPCEProperties : global::Java.Lang.Object {


				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='enableUPCESystem1']"
				[Register ("enableUPCESystem1")]
				public bool EnableUPCESystem1 {
					// Mirrors the Java boolean enableUPCESystem1. It is fetched on first use with
					// signature "Z" and then cached in the static field.
					get {
						if (enableUPCESystem1_jfieldId == IntPtr.Zero)
							enableUPCESystem1_jfieldId = JNIEnv.GetFieldID (class_ref, "enableUPCESystem1", "Z");
						return JNIEnv.GetBooleanField (Handle, enableUPCESystem1_jfieldId);
					}
					// The setter looks up the ID itself, so it works even if no get has happened
					// yet.
					set {
						if (enableUPCESystem1_jfieldId == IntPtr.Zero)
							enableUPCESystem1_jfieldId = JNIEnv.GetFieldID (class_ref, "enableUPCESystem1", "Z");
						JNIEnv.SetField (Handle, enableUPCESystem1_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='enabled']"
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

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='expansionEnabled']"
				[Register ("expansionEnabled")]
				public bool ExpansionEnabled {
					// Mirrors the Java field expansionEnabled. The value is read from and written
					// to the Java object directly on each access.
					get {
						if (expansionEnabled_jfieldId == IntPtr.Zero)
							expansionEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "expansionEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, expansionEnabled_jfieldId);
					}
					set {
						if (expansionEnabled_jfieldId == IntPtr.Zero)
							expansionEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "expansionEnabled", "Z");
						JNIEnv.SetField (Handle, expansionEnabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='stripCheckDigitEnabled']"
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
						JNIEnv.SetField (Handle, stripCheckDigitEnabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='stripUPCESystemNumberDigitEnabled']"
				[Register ("stripUPCESystemNumberDigitEnabled")]
				public bool StripUPCESystemNumberDigitEnabled {
					get {
						if (stripUPCESystemNumberDigitEnabled_jfieldId == IntPtr.Zero)
							stripUPCESystemNumberDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripUPCESystemNumberDigitEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripUPCESystemNumberDigitEnabled_jfieldId);
					}
					set {
						if (stripUPCESystemNumberDigitEnabled_jfieldId == IntPtr.Zero)
							stripUPCESystemNumberDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripUPCESystemNumberDigitEnabled", "Z");
						JNIEnv.SetField (Handle, stripUPCESystemNumberDigitEnabled_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='supplement2DigitEnable']"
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
						JNIEnv.SetField (Handle, supplement2DigitEnable_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='supplement5DigitEnable']"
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
						JNIEnv.SetField (Handle, supplement5DigitEnable_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='supplementAddSpace']"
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
						JNIEnv.SetField (Handle, supplementAddSpace_jfieldId, value);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/field[@name='supplementRequired']"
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
						JNIEnv.SetField (Handle, supplementRequired_jfieldId, value);
					}
				}
				/// <summary>
				/// Nine static field IDs, one per property of this class. Each is filled lazily by
				/// its own accessor and shared by every UPCEProperties instance.
				/// </summary>
				static IntPtr enableUPCESystem1_jfieldId;
				static IntPtr enabled_jfieldId;
				static IntPtr expansionEnabled_jfieldId;
				static IntPtr stripCheckDigitEnabled_jfieldId;
				static IntPtr stripUPCESystemNumberDigitEnabled_jfieldId;
				static IntPtr supplement2DigitEnable_jfieldId;
				static IntPtr supplement5DigitEnable_jfieldId;
				static IntPtr supplementAddSpace_jfieldId;
				static IntPtr supplementRequired_jfieldId;

				/// <summary>
				/// Hides the base class_ref so that every lookup in this class uses the UPC-E Java
				/// class, cached in java_class_handle.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$UPCEProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Wrapping constructor for an existing Java reference. The ownership argument is
				/// passed through to the base class unchanged.
				/// </summary>
				protected UPCEProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached ID of the UPC-E no-argument Java constructor.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.UPCEProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe UPCEProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Returns when a Java object is already attached, so only one Java object is
					// ever bound to this wrapper.
					if (Handle != IntPtr.Zero)
						return;

					try {

						// Managed subclasses take the type-based creation path so that their
						// registered Java type, which can call their overrides, is instantiated.
						if (GetType () != typeof (UPCEProperties)) {
							SetHandle (
									global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// Only the exact-type path needs the constructor ID of the bound class.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Holds the one delegate handed out for Java-to-C# saveProperties calls.
				/// </summary>
				static Delegate cb_saveProperties;
#pragma warning disable 0169
				/// <summary>
				/// Named in the Register attribute on SaveProperties. It builds the wrapping
				/// delegate on first request and reuses it afterwards.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Gets the managed wrapper for the Java reference without taking ownership, then
				/// calls the virtual SaveProperties on it.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.UPCEProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.UPCEProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
#pragma warning restore 0169

				/// <summary>
				/// Method ID for saveProperties on the UPC-E class, shared across instances once
				/// resolved.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.UPCEProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual void SaveProperties ()
				{
					// The cached ID serves only the virtual branch below.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// Example: a subclass whose override calls base.SaveProperties() has a
					// GetType() other than UPCEProperties. Its call goes non-virtually to the
					// UPC-E class's own Java saveProperties and does not dispatch back into the
					// override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}

				/// <summary>
				/// Set through FindClass's ref argument on the first use of class_ref.
				/// </summary>
				internal static IntPtr java_class_handle;

				/// <summary>
				/// Reports the bound Java class to the base class and to the non-virtual call in
				/// SaveProperties.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// The managed type that marks an exact UPCEProperties instance during
				/// SaveProperties dispatch.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (UPCEProperties); }
				}
			}
		}
	}
}
