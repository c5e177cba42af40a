/*
 * Wraps Java classes for managed code through JNI: four nested property classes, each exposing a
 * Java boolean field named enabled and a void saveProperties method, and an enum wrapper whose
 * static properties return Java enum constants. Each wrapper finds its Java class through
 * class_ref, which keeps the class reference in java_class_handle. Each field or method ID is
 * cached in a static IntPtr the first time it is needed, with zero meaning not yet resolved. A
 * property object is built either from managed code, which creates the Java instance through the
 * no-argument constructor, or by the runtime wrapping an existing Java reference through the
 * protected constructor. Managed code calls into Java through SaveProperties, while Java calls on
 * a managed subclass come back through GetSavePropertiesHandler and n_SaveProperties.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies']"
		public partial class Symbologies : global::Java.Lang.Object {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$UPUProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$UPUProperties", DoNotGenerateAcw=true)]
			public class UPUProperties : global::Java.Lang.Object {


				/// <summary>
				/// Holds the JNI ID of the Java boolean field enabled for this class; it stays zero
				/// until the first get or set of Enabled resolves it, and both accessors then reuse
				/// it.
				/// </summary>
				static IntPtr enabled_jfieldId;
				/// <summary>
				/// Reads and writes go straight to the Java field, so no Java getter or setter runs
				/// and no managed copy of the value is kept.
				/// </summary>
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					get {
						// On the first call enabled_jfieldId is zero, so the ID is looked up with
						// signature Z (Java boolean); a second call finds it non-zero and skips
						// the lookup.
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// base.Handle is the Java reference behind this wrapper, and the field is
						// read from that Java object on every call.
						return JNIEnv.GetBooleanField (base.Handle, enabled_jfieldId);
					}
					set {
						// The setter repeats the lazy lookup because either accessor may be the
						// first to run.
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Writes the bool into the Java field of this instance directly.
						JNIEnv.SetField (base.Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Cache of the Java class reference; it is passed by ref so FindClass can fill it
				/// on first use and return it afterwards.
				/// </summary>
				internal static IntPtr java_class_handle;
				/// <summary>
				/// Shared by the field lookup, the constructor and SaveProperties; every ID in this
				/// class is resolved against this class reference.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$UPUProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// ThresholdClass and ThresholdType give the Java class and managed type that mark
				/// the boundary between this wrapper and its subclasses; SaveProperties compares
				/// against them to pick its call path.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (UPUProperties); }
				}

				/// <summary>
				/// Used by the runtime to wrap an existing Java instance; transfer says whether
				/// this wrapper takes over the given reference or only borrows it.
				/// </summary>
				protected UPUProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Cached method ID of the Java no-argument constructor, used only when the exact
				/// type is being built.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$UPUProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.UPUProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public UPUProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The base constructor got IntPtr.Zero, so a non-zero Handle here means a Java
					// object is already attached, as when Java itself created the instance;
					// building a second one is skipped.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// For a managed subclass, the Java instance must be of the subclass's own
						// Java type so that Java calls reach its overrides, so creation goes by
						// GetType() instead of class_ref.
						if (GetType () != typeof (UPUProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"), 
									JniHandleOwnership.TransferLocalRef);
							// SetHandle runs between the two steps, so the wrapper already owns
							// the new Java reference when FinishCreateInstance is called with that
							// Handle.
							JNIEnv.FinishCreateInstance (Handle, "()V");
							// Returning here skips the direct path below, which would build a
							// plain instance of the base Java class.
							return;
						}

						// For the exact type, the constructor ID with signature ()V (no arguments,
						// void) is looked up once and cached.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						// TransferLocalRef hands the local reference returned by
						// StartCreateInstance to the wrapper, which then manages it.
						SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Cached delegate for Java-to-managed calls of saveProperties; created on first
				/// request and reused afterwards.
				/// </summary>
				static Delegate cb_saveProperties;
				#pragma warning disable 0169
				/// <summary>
				/// Named in the Register attribute on SaveProperties, so the runtime finds it by
				/// that name when it binds Java's saveProperties for a managed subclass to
				/// n_SaveProperties.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Entry point for calls from Java; native__this is the Java object whose
				/// saveProperties was invoked.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer borrows the reference Java passed in, since that reference
					// belongs to the calling frame; GetObject returns the managed wrapper for it.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.UPUProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.UPUProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					// The virtual call runs the managed override when one exists, which is why the
					// Java call is routed here.
					__this.SaveProperties ();
				}
				#pragma warning restore 0169

				/// <summary>
				/// Method ID for the virtual call of saveProperties, resolved on first use.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$UPUProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
			if (id_saveProperties == IntPtr.Zero)
				id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
			try {

				// Example: a managed subclass overrides SaveProperties and calls
				// base.SaveProperties(). GetType() is the subclass, not UPUProperties, so the else
				// branch calls the Java method non-virtually on ThresholdClass; a virtual call
				// would dispatch to the Java subclass, back into n_SaveProperties and the override
				// again, without end. A plain UPUProperties takes the virtual call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
			} finally {
			}
				}

			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSIntelligentMailProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$USPSIntelligentMailProperties", DoNotGenerateAcw=true)]
			public class USPSIntelligentMailProperties : global::Java.Lang.Object {


				/// <summary>
				/// Same lazy field ID scheme, kept in this class's own static field because this
				/// class resolves the ID from its own class_ref.
				/// </summary>
				static IntPtr enabled_jfieldId;
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					// Getter: resolves the ID if still zero, then reads the boolean from the Java
					// object behind Handle.
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (base.Handle, enabled_jfieldId);
					}
					// Setter: same zero guard, then the bool is stored on the Java object as
					// given.
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						JNIEnv.SetField (base.Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Holds the class reference FindClass keeps for this class; it starts at zero and
				/// is filled on the first class_ref access.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						// The name uses slashes and $ because JNI class names are written in
						// internal form, with $ separating a nested class from its outer class.
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$USPSIntelligentMailProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Both threshold members point at this class, so SaveProperties treats only
				/// instances whose runtime type is exactly this class as the plain case.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (USPSIntelligentMailProperties); }
				}

				/// <summary>
				/// Protected, so only the runtime and subclasses can wrap an existing Java
				/// reference.
				/// </summary>
				protected USPSIntelligentMailProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSIntelligentMailProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.USPSIntelligentMailProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public USPSIntelligentMailProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Skips creation when a Java peer is already attached.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// Subclass case: the Java object is created from the managed subclass type
						// with the no-argument signature, and the constructor returns right after.
						if (GetType () != typeof (USPSIntelligentMailProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"), 
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// Plain case: one cached constructor ID, then start, adopt and finish in
						// that order; FinishCreateInstance needs the Handle that SetHandle has
						// just set.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Delegate cache for this class alone, since each nested class declares its own
				/// static field.
				/// </summary>
				static Delegate cb_saveProperties;
				#pragma warning disable 0169
				/// <summary>
				/// Returns the delegate the runtime registers as the implementation of
				/// saveProperties for managed subclasses.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				/// <summary>
				/// Java-side calls land here with the raw Java this, which is turned into the
				/// managed wrapper before anything else runs.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.USPSIntelligentMailProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.USPSIntelligentMailProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
				#pragma warning restore 0169

				/// <summary>
				/// Cached ID for the virtual call path only; the non-virtual path looks its ID up
				/// on each call.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSIntelligentMailProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
			if (id_saveProperties == IntPtr.Zero)
				id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
			try {

				// Exact type: virtual call through the cached ID. Managed subclass: non-virtual
				// call of the Java implementation on ThresholdClass, which stops the call from
				// bouncing back into the managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
			} finally {
			}
				}

			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSPlanetProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$USPSPlanetProperties", DoNotGenerateAcw=true)]
			public class USPSPlanetProperties : global::Java.Lang.Object {


				/// <summary>
				/// Field ID cache for enabled on this class; both accessors test it against zero
				/// before use.
				/// </summary>
				static IntPtr enabled_jfieldId;
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Returns the Java field's current value, so a change made on the Java
						// side is seen by the next read.
						return JNIEnv.GetBooleanField (base.Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// The value goes straight into the Java object, since no managed copy sits
						// in between.
						JNIEnv.SetField (base.Handle, enabled_jfieldId, value);
					}
				}

				internal static IntPtr java_class_handle;
				/// <summary>
				/// Every JNI lookup in this class goes through this getter, so the class name
				/// string must match the Java class exactly or the lookups fail.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$USPSPlanetProperties", ref java_class_handle);
					}
				}

				/// <summary>
				/// Returned to the base object as the Java class for this wrapper type.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				/// <summary>
				/// Compared with GetType() in SaveProperties; a match means no managed subclass is
				/// involved.
				/// </summary>
				protected override global::System.Type ThresholdType {
					get { return typeof (USPSPlanetProperties); }
				}

				/// <summary>
				/// Wraps a Java object that already exists; no Java constructor runs on this path.
				/// </summary>
				protected USPSPlanetProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Constructor ID cache used only on the plain-type path.
				/// </summary>
				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSPlanetProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.USPSPlanetProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public USPSPlanetProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Early exit when a Java object is already attached here.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// GetType() differs from this class only for a managed subclass, and that
						// case must build a Java object of the subclass's own Java type.
						if (GetType () != typeof (USPSPlanetProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"), 
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						// The constructor ID is resolved once; later constructions reuse it.
						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Delegate cache, null until GetSavePropertiesHandler first runs.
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
				/// Called from Java; borrows native__this without taking it over and forwards to
				/// the virtual managed method.
				/// </summary>
				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.USPSPlanetProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.USPSPlanetProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
				#pragma warning restore 0169

				/// <summary>
				/// Cached ID for saveProperties on this class.
				/// </summary>
				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSPlanetProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
			if (id_saveProperties == IntPtr.Zero)
				id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
			try {

				// Virtual for the exact type, non-virtual on ThresholdClass for a managed
				// subclass, so a base call from an override does not recurse through the Java
				// override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
			} finally {
			}
				}

			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSPostnetProperties']"
			[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$USPSPostnetProperties", DoNotGenerateAcw=true)]
			public class USPSPostnetProperties : global::Java.Lang.Object {


				/// <summary>
				/// Field ID for enabled, cached for this class alone.
				/// </summary>
				static IntPtr enabled_jfieldId;
				[global::Android.Runtime.Register ("enabled")]
				public bool Enabled {
					get {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						return JNIEnv.GetBooleanField (base.Handle, enabled_jfieldId);
					}
					set {
						if (enabled_jfieldId == IntPtr.Zero)
							enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
						// Stores the value straight into the Java instance's field.
						JNIEnv.SetField (base.Handle, enabled_jfieldId, value);
					}
				}

				/// <summary>
				/// Class reference cache read and filled through class_ref.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$USPSPostnetProperties", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (USPSPostnetProperties); }
				}

				/// <summary>
				/// Path for wrapping an existing Java reference without creating a new Java object.
				/// </summary>
				protected USPSPostnetProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSPostnetProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.USPSPostnetProperties' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public USPSPostnetProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Non-zero Handle means a Java object is already attached and nothing more is
					// built.
					if (Handle != IntPtr.Zero)
						return;

					try {
						// Managed subclasses get a Java object of their own type; the plain type
						// uses the cached constructor below.
						if (GetType () != typeof (USPSPostnetProperties)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"), 
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				static Delegate cb_saveProperties;
				#pragma warning disable 0169
				/// <summary>
				/// Provides the cached delegate named in the Register attribute on SaveProperties.
				/// </summary>
				static Delegate GetSavePropertiesHandler ()
				{
					if (cb_saveProperties == null)
						cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
					return cb_saveProperties;
				}

				static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
				{
					// Maps the Java object to its managed wrapper without taking ownership of the
					// reference.
					global::Com.Rensanor.CortexDecoderLibrary.Symbologies.USPSPostnetProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.USPSPostnetProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SaveProperties ();
				}
				#pragma warning restore 0169

				static IntPtr id_saveProperties;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$Symbologies$USPSPostnetProperties']/method[@name='saveProperties' and count(parameter)=0]"
				[Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
				public virtual unsafe void SaveProperties ()
				{
			if (id_saveProperties == IntPtr.Zero)
				id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
			try {

				// Virtual call for the exact type; for a subclass the Java base method is called
				// non-virtually, and its method ID is looked up again on each such call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
			} finally {
			}
				}

			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary$SymbologyType']"
		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$SymbologyType", DoNotGenerateAcw=true)]
		public sealed partial class SymbologyType : global::Java.Lang.Enum {


			/// <summary>
			/// Cached JNI field IDs of the Java enum constants, one slot per constant name; zero
			/// means not yet looked up, and a property that reads a constant fills its slot on
			/// first access.
			/// </summary>
			static IntPtr SymbologyType_AustraliaPost_jfieldId;
			static IntPtr SymbologyType_Aztec_jfieldId;
			static IntPtr SymbologyType_BC412_jfieldId;
			static IntPtr SymbologyType_CCA_jfieldId;
			static IntPtr SymbologyType_CCB_jfieldId;
			static IntPtr SymbologyType_CCC_jfieldId;
			static IntPtr SymbologyType_CanadaPost_jfieldId;
			static IntPtr SymbologyType_Codabar_jfieldId;
			static IntPtr SymbologyType_CodablockF_jfieldId;
			static IntPtr SymbologyType_Code11_jfieldId;
			static IntPtr SymbologyType_Code128_jfieldId;
			static IntPtr SymbologyType_Code128_CCA_jfieldId;
			static IntPtr SymbologyType_Code128_CCB_jfieldId;
			static IntPtr SymbologyType_Code128_CCC_jfieldId;
			static IntPtr SymbologyType_Code32_jfieldId;
			static IntPtr SymbologyType_Code39_jfieldId;
			static IntPtr SymbologyType_Code49_jfieldId;
			static IntPtr SymbologyType_Code93_jfieldId;
			static IntPtr SymbologyType_Codr16k_jfieldId;
			static IntPtr SymbologyType_Custom02_jfieldId;
			static IntPtr SymbologyType_CustomNC_jfieldId;
			static IntPtr SymbologyType_DB14_jfieldId;
			static IntPtr SymbologyType_DB14_CCA_jfieldId;
			static IntPtr SymbologyType_DB14_CCB_jfieldId;
			static IntPtr SymbologyType_DB14_CCC_jfieldId;
			static IntPtr SymbologyType_DataBarExpanded_jfieldId;
			static IntPtr SymbologyType_DataBarExpandedStacked_jfieldId;
			static IntPtr SymbologyType_DataBarExpandedStacked_CCA_jfieldId;
			static IntPtr SymbologyType_DataBarExpandedStacked_CCB_jfieldId;
			static IntPtr SymbologyType_DataBarExpandedStacked_CCC_jfieldId;
			static IntPtr SymbologyType_DataBarExpanded_CCA_jfieldId;
			static IntPtr SymbologyType_DataBarExpanded_CCB_jfieldId;
			static IntPtr SymbologyType_DataBarExpanded_CCC_jfieldId;
			static IntPtr SymbologyType_DataBarLimited_jfieldId;
			static IntPtr SymbologyType_DataBarLimited_CCA_jfieldId;
			static IntPtr SymbologyType_DataBarLimited_CCB_jfieldId;
			static IntPtr SymbologyType_DataBarLimited_CCC_jfieldId;
			static IntPtr SymbologyType_DataBarStacked_jfieldId;
			static IntPtr SymbologyType_DataBarStacked_CCA_jfieldId;
			static IntPtr SymbologyType_DataBarStacked_CCB_jfieldId;
			static IntPtr SymbologyType_DataBarStacked_CCC_jfieldId;
			static IntPtr SymbologyType_DataMatrix_jfieldId;
			static IntPtr SymbologyType_DutchPost_jfieldId;
			static IntPtr SymbologyType_EAN13_jfieldId;
			static IntPtr SymbologyType_EAN13_CCA_jfieldId;
			static IntPtr SymbologyType_EAN13_CCB_jfieldId;
			static IntPtr SymbologyType_EAN13_CCC_jfieldId;
			static IntPtr SymbologyType_EAN8_jfieldId;
			static IntPtr SymbologyType_EAN8_CCA_jfieldId;
			static IntPtr SymbologyType_EAN8_CCB_jfieldId;
			static IntPtr SymbologyType_EAN8_CCC_jfieldId;
			static IntPtr SymbologyType_Extended_jfieldId;
			static IntPtr SymbologyType_GC_jfieldId;
			static IntPtr SymbologyType_GridMatrix_jfieldId;
			static IntPtr SymbologyType_HanXin_jfieldId;
			static IntPtr SymbologyType_HongKong2of5_jfieldId;
			static IntPtr SymbologyType_IATA2of5_jfieldId;
			static IntPtr SymbologyType_Interleaved2of5_jfieldId;
			static IntPtr SymbologyType_JapanMail_jfieldId;
			static IntPtr SymbologyType_KoreaPost_jfieldId;
			static IntPtr SymbologyType_MC_jfieldId;
			static IntPtr SymbologyType_MPDF_jfieldId;
			static IntPtr SymbologyType_MSIPlessy_jfieldId;
			static IntPtr SymbologyType_Matrix2of5_jfieldId;
			static IntPtr SymbologyType_NEC2of5_jfieldId;
			static IntPtr SymbologyType_PDF417_jfieldId;
			static IntPtr SymbologyType_Pharmacode_jfieldId;
			static IntPtr SymbologyType_Plessy_jfieldId;
			static IntPtr SymbologyType_Pro1_jfieldId;
			static IntPtr SymbologyType_QR_jfieldId;
			static IntPtr SymbologyType_QRMicro_jfieldId;
			static IntPtr SymbologyType_QRModel1_jfieldId;
			static IntPtr SymbologyType_RoyalMail_jfieldId;
			static IntPtr SymbologyType_Straight2of5_jfieldId;
			static IntPtr SymbologyType_Telepen_jfieldId;
			static IntPtr SymbologyType_Trioptic_jfieldId;
			static IntPtr SymbologyType_UPCA_jfieldId;
			static IntPtr SymbologyType_UPCA_CCA_jfieldId;
			static IntPtr SymbologyType_UPCA_CCB_jfieldId;
			static IntPtr SymbologyType_UPCA_CCC_jfieldId;
			static IntPtr SymbologyType_UPCE_jfieldId;
			static IntPtr SymbologyType_UPCE_CCA_jfieldId;
			static IntPtr SymbologyType_UPCE_CCB_jfieldId;
			static IntPtr SymbologyType_UPCE_CCC_jfieldId;
			static IntPtr SymbologyType_UPU_jfieldId;
			static IntPtr SymbologyType_USPSIntelligentMail_jfieldId;
			static IntPtr SymbologyType_USPSPlanet_jfieldId;
			static IntPtr SymbologyType_USPSPostnet_jfieldId;
			static IntPtr SymbologyType_Undefined_jfieldId;
			
			/// <summary>
			/// Reads the Java static field SymbologyType_AustraliaPost, whose type signature names
			/// this enum class, and wraps the returned object.
			/// </summary>
			[global::Android.Runtime.Register ("SymbologyType_AustraliaPost")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeAustraliaPost {
				get {
					// The field ID is resolved once per constant; later reads go straight to
					// GetStaticObjectField.
					if (SymbologyType_AustraliaPost_jfieldId == IntPtr.Zero)
						SymbologyType_AustraliaPost_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_AustraliaPost", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// TransferLocalRef hands the local reference from GetStaticObjectField to the
					// wrapper; no managed copy of the value is cached, so each read asks Java for
					// the constant again.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_AustraliaPost_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same pattern: lazy field ID, then a fresh read of the Java static field.
			/// </summary>
			[global::Android.Runtime.Register ("SymbologyType_Aztec")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeAztec {
				get {
					if (SymbologyType_Aztec_jfieldId == IntPtr.Zero)
						SymbologyType_Aztec_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Aztec", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Aztec_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SymbologyType_BC412")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeBC412 {
				get {
					if (SymbologyType_BC412_jfieldId == IntPtr.Zero)
						SymbologyType_BC412_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_BC412", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_BC412_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The CCA, CCB and CCC constants follow the same read path, with the field names
			/// passed to Java as they stand.
			/// </summary>
			[global::Android.Runtime.Register ("SymbologyType_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCCA {
				get {
					if (SymbologyType_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SymbologyType_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCCB {
				get {
					if (SymbologyType_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SymbologyType_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCCC {
				get {
					if (SymbologyType_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SymbologyType_CanadaPost")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCanadaPost {
				get {
					if (SymbologyType_CanadaPost_jfieldId == IntPtr.Zero)
						SymbologyType_CanadaPost_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_CanadaPost", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_CanadaPost_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SymbologyType_Codabar")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCodabar {
				get {
					if (SymbologyType_Codabar_jfieldId == IntPtr.Zero)
						SymbologyType_Codabar_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Codabar", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Codabar_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SymbologyType_CodablockF")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCodablockF {
				get {
					if (SymbologyType_CodablockF_jfieldId == IntPtr.Zero)
						SymbologyType_CodablockF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_CodablockF", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_CodablockF_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Each constant property differs only in the static field name and its cached ID, so
			/// adding one needs both a new ID field and a matching Java field name.
			/// </summary>
			[global::Android.Runtime.Register ("SymbologyType_Code11")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode11 {
				get {
					if (SymbologyType_Code11_jfieldId == IntPtr.Zero)
						SymbologyType_Code11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code11", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code11_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Class reference cache for the enum, separate from the caches of the nested property
			/// classes.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Every static field lookup in this enum is made against this class reference.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$SymbologyType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Internal, so outside code cannot construct enum wrappers; values are obtained by
			/// wrapping existing Java enum objects.
			/// </summary>
			internal SymbologyType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Static slots for method IDs that follow the same convention as the field IDs, with
			/// zero meaning unresolved.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
		}

	}
}
