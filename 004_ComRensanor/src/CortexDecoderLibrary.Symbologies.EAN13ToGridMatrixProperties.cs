/*
 * Exposes Java-side barcode symbology settings objects to managed code as thin peers. Each nested
 * class wraps one Java object by its JNI handle and reads or writes that object's public fields
 * directly, so no setting value is stored on the managed side. Every wrapper finds its Java class
 * lazily through class_ref. It then caches field and method IDs in static IntPtr fields that stay
 * zero until first use. The parameterless constructors create the Java object, SaveProperties
 * invokes the Java saveProperties method, and n_SaveProperties lets Java calls reach a managed
 * override.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']"
		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies", DoNotGenerateAcw=true)]
		public partial class Symbologies : global::Java.Lang.Object {
			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN13Properties']"
			public partial class EAN13Properties : global::Java.Lang.Object {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN13Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.EAN13Properties' and count(parameter)=0]"
				[global::Android.Runtime.Register (".ctor", "()V", "")]
				public unsafe EAN13Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
					// A nonzero handle means a Java object is already bound to this peer, so the
					// constructor stops here instead of creating and binding a second one.
					if (Handle != IntPtr.Zero)
						return;

					// A managed subclass needs an instance of its own registered Java class so
					// that Java calls to overridden methods come back to managed code. The exact
					// type instead takes the cached-constructor path below.
					if (GetType () != typeof (EAN13Properties)) {
						// StartCreateInstance with the managed type finds the Java class
						// registered for that subclass and allocates an instance. TransferLocalRef
						// hands the returned local reference to this peer to manage.
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// Runs the Java no-argument constructor on the object allocated above.
						// Creation is split in two so the handle is already bound to this peer
						// when the constructor body runs.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The constructor method ID is resolved once and reused by later instances.
					// Zero means it has not been looked up yet.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// The exact-type path allocates directly from class_ref with the cached
					// constructor ID, which avoids looking up a subclass registration.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Allocation, SetHandle and this call must stay in this order. Running the
					// constructor before SetHandle would leave the new Java object without a
					// managed peer.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				}

				/// <summary>
				/// Supplies the delegate that the runtime registers as the native body of
				/// saveProperties for managed subclasses. It is built once and kept in a static
				/// field so it stays reachable while Java holds a pointer to it.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					// JNINativeWrapper.CreateDelegate wraps n_SaveProperties so that a managed
					// exception is dealt with at the JNI boundary instead of unwinding through
					// Java frames.
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Java calls this when saveProperties is invoked on a Java object backed by a
				/// managed subclass. It maps the raw this pointer back to the managed peer and
				/// dispatches virtually, so the override runs.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer is used because the reference belongs to the JNI call frame,
					// not to the peer that GetObject returns.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.EAN13Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.EAN13Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					// This is a virtual call, so a subclass override of SaveProperties receives
					// the call rather than the base wrapper.
					__this.SaveProperties ();
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN13Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[global::Android.Runtime.Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					// The ID is resolved against this wrapper's own Java class and is used on the
					// exact-type path.
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// For an exact EAN13Properties, an ordinary virtual Java call is made. For a
					// managed subclass, a virtual call would route back into the managed override,
					// so the base Java method is called nonvirtually on ThresholdClass. An
					// override that calls base.SaveProperties therefore reaches Java once and does
					// not loop.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$EAN8Properties", DoNotGenerateAcw=true)]
			public partial class EAN8Properties : global::Java.Lang.Object {

				/// <summary>
				/// Cached JNI field ID for the Java boolean field convertToEAN13Enabled. It is zero
				/// until the first get or set resolves it, and it is then shared by every
				/// EAN8Properties instance.
				/// </summary>
				static IntPtr convertToEAN13Enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='convertToEAN13Enabled']"
				[Register ("convertToEAN13Enabled")]
				public bool ConvertToEAN13Enabled {
					// Reads the live Java field on every access, so a change made on the Java side
					// shows up at once and nothing is kept per instance.
					get {
						// "Z" is the JNI type signature for a Java boolean. The lookup fails if
						// the Java field is renamed or its type changes.
						if (convertToEAN13Enabled_jfieldId == IntPtr.Zero)
							convertToEAN13Enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEAN13Enabled", "Z");
						// Handle must refer to a live Java object. A disposed peer has no object
						// to read from.
						return JNIEnv.GetBooleanField (Handle, convertToEAN13Enabled_jfieldId);
					}
					// Writes straight into the Java object's field. The setter does not call
					// SaveProperties itself.
					set {
						if (convertToEAN13Enabled_jfieldId == IntPtr.Zero)
							convertToEAN13Enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEAN13Enabled", "Z");
						// Setter and getter resolve the same cached ID, so whichever runs first
						// performs the lookup.
						JNIEnv.SetField (Handle, convertToEAN13Enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Field ID for enabled in the EAN8 Java class. JNI field IDs belong to one class,
				/// which is why GoCodeProperties and GridMatrixProperties each keep their own
				/// enabled_jfieldId rather than sharing this one.
				/// </summary>
				static IntPtr enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Each get crosses into Java. Callers reading the value in a loop make one JNI
					// call per read.
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					// The bool passed in is stored as a Java boolean in the field resolved above.
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for stripCheckDigitEnabled, a Java boolean resolved on first
				/// use.
				/// </summary>
				static IntPtr stripCheckDigitEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='stripCheckDigitEnabled']"
				[Register ("stripCheckDigitEnabled")]
				public bool StripCheckDigitEnabled {
					// The value comes from the Java object at the time of the call, not from a
					// managed copy.
					get {
						if (stripCheckDigitEnabled_jfieldId == IntPtr.Zero)
							stripCheckDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripCheckDigitEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, stripCheckDigitEnabled_jfieldId);
					}
					// Overwrites the Java field, and the value is seen by any Java code reading
					// the same object.
					set {
						if (stripCheckDigitEnabled_jfieldId == IntPtr.Zero)
							stripCheckDigitEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "stripCheckDigitEnabled", "Z");
						JNIEnv.SetField (Handle, stripCheckDigitEnabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for supplement2DigitEnable. The Java field name has no trailing
				/// "d", and the lookup string must match it exactly.
				/// </summary>
				static IntPtr supplement2DigitEnable_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='supplement2DigitEnable']"
				[Register ("supplement2DigitEnable")]
				public bool Supplement2DigitEnable {
					// Same lazy lookup then read as the other boolean properties, against the EAN8
					// Java class.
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

				/// <summary>
				/// Cached field ID for supplement5DigitEnable, another Java boolean field looked up
				/// by exact name.
				/// </summary>
				static IntPtr supplement5DigitEnable_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='supplement5DigitEnable']"
				[Register ("supplement5DigitEnable")]
				public bool Supplement5DigitEnable {
					// Reads the current Java value through the cached ID.
					get {
						if (supplement5DigitEnable_jfieldId == IntPtr.Zero)
							supplement5DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement5DigitEnable", "Z");
						return JNIEnv.GetBooleanField (Handle, supplement5DigitEnable_jfieldId);
					}
					// Writes the Java field. The two supplement flags are separate fields, and
					// this setter does not touch the 2-digit one.
					set {
						if (supplement5DigitEnable_jfieldId == IntPtr.Zero)
							supplement5DigitEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "supplement5DigitEnable", "Z");
						JNIEnv.SetField (Handle, supplement5DigitEnable_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for supplementAddSpace, resolved on first use like the others.
				/// </summary>
				static IntPtr supplementAddSpace_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='supplementAddSpace']"
				[Register ("supplementAddSpace")]
				public bool SupplementAddSpace {
					// Reads the Java boolean directly from the wrapped object.
					get {
						if (supplementAddSpace_jfieldId == IntPtr.Zero)
							supplementAddSpace_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementAddSpace", "Z");
						return JNIEnv.GetBooleanField (Handle, supplementAddSpace_jfieldId);
					}
					// Writes the Java boolean. No validation happens on the managed side.
					set {
						if (supplementAddSpace_jfieldId == IntPtr.Zero)
							supplementAddSpace_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementAddSpace", "Z");
						JNIEnv.SetField (Handle, supplementAddSpace_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for supplementRequired, the last boolean field of this wrapper.
				/// </summary>
				static IntPtr supplementRequired_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/field[@name='supplementRequired']"
				[Register ("supplementRequired")]
				public bool SupplementRequired {
					// Live read of the Java field through the cached ID.
					get {
						if (supplementRequired_jfieldId == IntPtr.Zero)
							supplementRequired_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementRequired", "Z");
						return JNIEnv.GetBooleanField (Handle, supplementRequired_jfieldId);
					}
					// Live write. The value is in the Java object as soon as SetField returns.
					set {
						if (supplementRequired_jfieldId == IntPtr.Zero)
							supplementRequired_jfieldId = JNIEnv.GetFieldID (class_ref, "supplementRequired", "Z");
						JNIEnv.SetField (Handle, supplementRequired_jfieldId, value);
					}
				}
				/// <summary>
				/// Global class reference that JNIEnv.FindClass fills in on first use of class_ref
				/// and reuses afterwards.
				/// </summary>
				internal static IntPtr java_class_handle;
				/// <summary>
				/// Every field, method and constructor lookup in this class goes through here. The
				/// string must name the Java class exactly, with $ separating the nested class
				/// names.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$EAN8Properties", ref java_class_handle);
					}
				}

				/// <summary>
				/// ThresholdClass and ThresholdType mark where this wrapper ends and a managed
				/// subclass begins. SaveProperties compares GetType() against ThresholdType to
				/// choose virtual or nonvirtual dispatch.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (EAN8Properties); }
				}

				/// <summary>
				/// Used by the runtime to wrap a Java object that already exists. The transfer
				/// argument says whether this peer takes over the given reference.
				/// </summary>
				protected EAN8Properties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached ID of the Java no-argument constructor, used only when the exact
				/// EAN8Properties type is created.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.EAN8Properties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe EAN8Properties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (Handle != IntPtr.Zero)
						return;

					// Subclass instances are created from the subclass's registered Java class so
					// that Java overrides reach managed code. The exact type uses the cached ID
					// below.
					if (GetType () != typeof (EAN8Properties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// Runs the Java constructor only after SetHandle has bound the new object
						// to this peer.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Completes construction of a plain EAN8Properties with the cached constructor
					// ID.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				}

				/// <summary>
				/// Holds the native callback delegate so it is created once and stays reachable.
				/// </summary>
				static Delegate cb_saveProperties;
				/// <summary>
				/// Called by the runtime when it registers saveProperties for a managed subclass of
				/// EAN8Properties.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Maps the Java this pointer to its managed peer without taking the reference,
				/// then calls the possibly overridden method.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.EAN8Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.EAN8Properties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}

				/// <summary>
				/// Cached ID for Java saveProperties on the EAN8 class, zero until the first call.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='EAN8Properties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// An exact type makes a virtual Java call. A subclass makes a nonvirtual call
					// to the base Java method so it does not recurse into the managed override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodeProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$GoCodeProperties", DoNotGenerateAcw=true)]
			public partial class GoCodeProperties : global::Java.Lang.Object {

				/// <summary>
				/// Field ID for the GoCode enabled boolean, resolved against the GoCode Java class
				/// only.
				/// </summary>
				static IntPtr enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodeProperties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Reads the live Java value each time.
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					// Writes the Java field. The setter does not call SaveProperties.
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for polarity, an object field that holds one of the Java enum
				/// constants.
				/// </summary>
				static IntPtr polarity_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodeProperties']/field[@name='polarity']"
				[Register ("polarity")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity Polarity {
					// The lookup signature names the Java enum class. It must change together with
					// the Java field type, or GetFieldID fails.
					get {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
						// GetObjectField returns a local reference to the Java enum constant
						// stored in the field.
						IntPtr __ret = JNIEnv.GetObjectField (Handle, polarity_jfieldId);
						// GetObject with TransferLocalRef produces the managed wrapper and takes
						// over the local reference, so the getter does not delete it itself.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity> (__ret, JniHandleOwnership.TransferLocalRef);
					}
					// Stores the Java enum object wrapped by value into the field.
					set {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
						// ToLocalJniHandle gives a local reference to the wrapper's Java object
						// for the duration of the call.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, polarity_jfieldId, native_value);
						} finally {
							// The finally frees the local reference even if SetField throws.
							// Without it, repeated sets would fill the JNI local reference table.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}
				/// <summary>
				/// Global class reference for the GoCode Java class, cached by FindClass.
				/// </summary>
				internal static IntPtr java_class_handle;
				/// <summary>
				/// All GoCode IDs are resolved against this class.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$GoCodeProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Tells SaveProperties and the runtime which Java class is the base for nonvirtual
				/// calls from managed subclasses.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// The managed type compared against GetType() to choose the dispatch path.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (GoCodeProperties); }
				}

				/// <summary>
				/// Wraps an existing Java GoCode object; transfer governs ownership of the
				/// reference.
				/// </summary>
				protected GoCodeProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached constructor ID for creating an exact GoCodeProperties.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodeProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.GoCodeProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe GoCodeProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A peer that already has a handle does not create another Java object.
					if (Handle != IntPtr.Zero)
						return;

					// Subclasses get an instance of their own registered Java class so that
					// overrides are reachable from Java.
					if (GetType () != typeof (GoCodeProperties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// The Java constructor runs only after the handle has been bound.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Resolves the constructor once and reuses it for later instances.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Completes construction through the cached constructor ID.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				}

				/// <summary>
				/// Keeps the callback delegate alive and built only once.
				/// </summary>
				static Delegate cb_saveProperties;
				static Delegate GetSavePropertiesHandler ()
				{
					// The delegate is created on the first registration request only.
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Java-to-managed entry for saveProperties on a GoCode subclass. It finds the peer
				/// and dispatches virtually.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}

				/// <summary>
				/// Cached saveProperties method ID for the GoCode Java class.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodeProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
					if (id_saveProperties == IntPtr.Zero)
						id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
					// Virtual call for the exact type. A nonvirtual call to the Java base for
					// subclasses prevents an override that calls base from looping back into
					// itself.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodePropertiesPolarity']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity", DoNotGenerateAcw=true)]
			public sealed partial class GoCodePropertiesPolarity : global::Java.Lang.Enum {

				/// <summary>
				/// Static field ID for the Java enum constant. It is resolved with GetStaticFieldID
				/// against class_ref because enum constants are static fields of the enum class.
				/// </summary>
				static IntPtr GoCodePropertiesPolarity_DarkOnLight_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodePropertiesPolarity']/field[@name='GoCodePropertiesPolarity_DarkOnLight']"
				[Register ("GoCodePropertiesPolarity_DarkOnLight")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity GoCodePropertiesPolarityDarkOnLight {
					// Each access re-reads the static field and returns a wrapper for that Java
					// constant.
					get {
						if (GoCodePropertiesPolarity_DarkOnLight_jfieldId == IntPtr.Zero)
							GoCodePropertiesPolarity_DarkOnLight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GoCodePropertiesPolarity_DarkOnLight", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
						// Static fields are read from the class reference, not from an instance
						// handle.
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GoCodePropertiesPolarity_DarkOnLight_jfieldId);
						// TransferLocalRef lets the wrapper take over the local reference returned
						// by the static read.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Static field ID for the Either constant, resolved on first access.
				/// </summary>
				static IntPtr GoCodePropertiesPolarity_Either_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodePropertiesPolarity']/field[@name='GoCodePropertiesPolarity_Either']"
				[Register ("GoCodePropertiesPolarity_Either")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity GoCodePropertiesPolarityEither {
					// Same lazy static lookup, then read, as DarkOnLight.
					get {
						if (GoCodePropertiesPolarity_Either_jfieldId == IntPtr.Zero)
							GoCodePropertiesPolarity_Either_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GoCodePropertiesPolarity_Either", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
						// Reads the constant from the enum class.
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GoCodePropertiesPolarity_Either_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Static field ID for the LightOnDark constant.
				/// </summary>
				static IntPtr GoCodePropertiesPolarity_LightOnDark_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodePropertiesPolarity']/field[@name='GoCodePropertiesPolarity_LightOnDark']"
				[Register ("GoCodePropertiesPolarity_LightOnDark")]
				public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity GoCodePropertiesPolarityLightOnDark {
					// Returns the wrapper for the Java LightOnDark constant.
					get {
						if (GoCodePropertiesPolarity_LightOnDark_jfieldId == IntPtr.Zero)
							GoCodePropertiesPolarity_LightOnDark_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GoCodePropertiesPolarity_LightOnDark", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
						// Reads the constant from the enum class through class_ref.
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GoCodePropertiesPolarity_LightOnDark_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}
				/// <summary>
				/// Global reference to the Java enum class, filled in by FindClass on first use.
				/// </summary>
				internal static IntPtr java_class_handle;
				/// <summary>
				/// Static field and method lookups in this enum wrapper all resolve through this
				/// property.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity", ref java_class_handle);
					}
				}

				/// <summary>
				/// The enum class is the threshold class for this sealed wrapper.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// Because the class is sealed, GetType() always equals this type.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (GoCodePropertiesPolarity); }
				}

				/// <summary>
				/// Internal because instances come only from existing Java enum constants. Managed
				/// code cannot make new constants.
				/// </summary>
				internal GoCodePropertiesPolarity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached static method ID for the Java valueOf(String).
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodePropertiesPolarity']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity ValueOf (string p0)
				{
					// The signature must spell out both the String parameter and the enum return
					// type, or the lookup fails.
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
					// NewString copies p0 into a Java string as a local reference. The finally
					// deletes it whether or not valueOf throws.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						// One-element argument block on the stack for the single String parameter.
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// Java valueOf matches the exact constant name. For example,
						// ValueOf("GoCodePropertiesPolarity_Either") yields the same constant as
						// GoCodePropertiesPolarityEither, while "Either" alone raises a Java
						// exception instead of returning a value.
						var __rm = global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
						return __rm;
					} finally {
						// Releases the temporary Java string. The returned wrapper does not depend
						// on it.
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

				/// <summary>
				/// Cached static method ID for the Java values() method.
				/// </summary>
				static IntPtr id_values;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GoCodePropertiesPolarity']/method[@name='values' and count(parameter)=0]"
				[Register ("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;", "")]
				public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity[] Values ()
				{
					// Resolved once against the enum class.
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$GoCodePropertiesPolarity;");
					// values() returns a Java array of the constants in declaration order.
					// GetArray converts it to a managed array of wrappers and takes over the
					// array's local reference.
					return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GoCodePropertiesPolarity));
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GridMatrixProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixProperties", DoNotGenerateAcw=true)]
			public partial class GridMatrixProperties : global::Java.Lang.Object {

				/// <summary>
				/// Field ID for the Grid Matrix enabled boolean. It is kept separate from the other
				/// wrappers' enabled IDs because it belongs to a different Java class.
				/// </summary>
				static IntPtr enabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GridMatrixProperties']/field[@name='enabled']"
				[Register ("enabled")]
				public bool Enabled {
					// Reads the live Java value through the cached ID.
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
					}
					// Writes the Java field directly. The setter does not call SaveProperties.
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for mirrorDecodingEnabled, a Java boolean.
				/// </summary>
				static IntPtr mirrorDecodingEnabled_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GridMatrixProperties']/field[@name='mirrorDecodingEnabled']"
				[Register ("mirrorDecodingEnabled")]
				public bool MirrorDecodingEnabled {
					// Each read goes to the Java object; nothing is cached per instance.
					get {
						if (mirrorDecodingEnabled_jfieldId == IntPtr.Zero)
							mirrorDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mirrorDecodingEnabled", "Z");
						return JNIEnv.GetBooleanField (Handle, mirrorDecodingEnabled_jfieldId);
					}
					// Writes the Java boolean field.
					set {
						if (mirrorDecodingEnabled_jfieldId == IntPtr.Zero)
							mirrorDecodingEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mirrorDecodingEnabled", "Z");
						JNIEnv.SetField (Handle, mirrorDecodingEnabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Cached field ID for polarity, whose type is the Grid Matrix enum rather than the
				/// GoCode one.
				/// </summary>
				static IntPtr polarity_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GridMatrixProperties']/field[@name='polarity']"
				[Register ("polarity")]
				public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity Polarity {
					// The signature names GridMatrixPropertiesPolarity. Using the GoCode enum
					// signature here would make GetFieldID fail.
					get {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
						// Local reference to the Java enum constant held in the field.
						IntPtr __ret = JNIEnv.GetObjectField (Handle, polarity_jfieldId);
						// The wrapper takes over the local reference through TransferLocalRef.
						return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixPropertiesPolarity> (__ret, JniHandleOwnership.TransferLocalRef);
					}
					set {
						if (polarity_jfieldId == IntPtr.Zero)
							polarity_jfieldId = JNIEnv.GetFieldID (class_ref, "polarity", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixPropertiesPolarity;");
						// Local reference to the value's Java object, held only for the SetField
						// call.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							JNIEnv.SetField (Handle, polarity_jfieldId, native_value);
						} finally {
							// Freed in the finally so that each set releases its local reference
							// even on failure.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}
				/// <summary>
				/// Global reference for the Grid Matrix Java class, cached by FindClass.
				/// </summary>
				internal static IntPtr java_class_handle;
				/// <summary>
				/// All Grid Matrix field and method IDs are resolved against this class.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$GridMatrixProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Java base class used for nonvirtual calls made on behalf of managed subclasses.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// Managed type that separates this wrapper from subclasses when dispatching.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (GridMatrixProperties); }
				}

				/// <summary>
				/// Wraps an existing Java object. transfer decides whether this peer owns the
				/// reference.
				/// </summary>
				protected GridMatrixProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached constructor ID for the exact GridMatrixProperties type.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='GridMatrixProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.GridMatrixProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe GridMatrixProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Skips creation when a Java object is already bound.
					if (Handle != IntPtr.Zero)
						return;

					// A subclass is instantiated from its own registered Java class so that Java
					// overrides reach managed code.
					if (GetType () != typeof (GridMatrixProperties)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// Runs the Java constructor after the handle has been bound to this peer.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Looks up the constructor once for the exact-type path.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Finishes creating the Java object through the cached constructor ID.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				}

				/// <summary>
				/// Holds the saveProperties callback delegate so it is built once and stays
				/// reachable.
				/// </summary>
				static Delegate cb_saveProperties;
				static Delegate GetSavePropertiesHandler ()
				{
					// Created lazily on the first request from the runtime.
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Maps the Java this pointer to its managed peer without taking ownership, then
				/// calls SaveProperties on it.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.GridMatrixProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}

				/// <summary>
				/// Cached ID for Java saveProperties on the Grid Matrix class, zero until resolved.
				/// </summary>
				static IntPtr id_saveProperties;
			}
		}
	}
}
