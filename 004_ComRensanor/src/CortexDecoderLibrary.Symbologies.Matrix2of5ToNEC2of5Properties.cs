/*
 * Exposes Java barcode-symbology settings objects to managed code over JNI: most nested classes
 * wrap one Java object, read and write its public fields directly, and forward SaveProperties to
 * the Java saveProperties method. Class references, field IDs and method IDs are resolved lazily
 * and kept in static fields, so only the first access to each pays for the JNI lookup. A managed
 * instance either wraps an existing Java object through the protected constructor or creates a new
 * one through the parameterless constructor. SaveProperties works in both directions: managed
 * calls reach Java, and Java calls come back through a cached delegate into n_SaveProperties, so
 * managed subclasses can override it. MSIPlesseyPropertiesChecksum mirrors a Java enum whose
 * constants are read from static fields.
 */
using System;
using Android.Runtime;
using Android.Graphics;
using Android.Content;
using Android.OS;
using System.Runtime;

namespace Com.Rensanor
{
    public partial class CortexDecoderLibrary : global::Java.Lang.Object
    {
        public partial class Symbologies : global::Java.Lang.Object
        {
            public partial class Matrix2of5Properties : global::Java.Lang.Object
            {
                /// <summary>
                /// Stores the class reference for class_ref. FindClass gets this field by ref, so
                /// the first lookup is kept here and reused instead of searching again on every
                /// access.
                /// </summary>
                internal static IntPtr java_class_handle;
                /// <summary>
                /// Method ID lookups and SaveProperties dispatch both go through this property, so
                /// the Java class is resolved on first use rather than when the managed type loads.
                /// </summary>
                internal static IntPtr class_ref
                {
                    // The name uses JNI form, with slashes between packages and '$' before nested
                    // classes. A wrong name only fails at run time, when the lookup fails.
                    get { return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$Matrix2of5Properties", ref java_class_handle); }
                }

                /// <summary>
                /// ThresholdClass and ThresholdType mark where this binding ends and any managed
                /// subclass begins. SaveProperties compares GetType() with ThresholdType to choose
                /// virtual or nonvirtual Java dispatch.
                /// </summary>
                protected override IntPtr ThresholdClass
                {
                    get { return class_ref; }
                }

                /// <summary>
                /// Any type other than exactly Matrix2of5Properties is treated as a managed
                /// subclass by SaveProperties.
                /// </summary>
                protected override global::System.Type ThresholdType
                {
                    get { return typeof(Matrix2of5Properties); }
                }

                /// <summary>
                /// Method ID of saveProperties with signature "()V" (no arguments, returns void).
                /// It stays zero until the first call and is then shared by all instances.
                /// </summary>
                static IntPtr id_saveProperties;

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='Matrix2of5Properties']/method[@name='saveProperties' and count(parameter)=0]"
                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual unsafe void SaveProperties()
                {
                    // Lazy lookup: the first call resolves the ID against class_ref and stores it,
                    // and later calls skip the JNI search.
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");
                    // If the object is exactly this binding type, a normal virtual Java call is
                    // made. For a managed subclass the call is nonvirtual on ThresholdClass, so
                    // base.SaveProperties() inside an override runs the Java implementation
                    // instead of going back through Java into the override and recursing. That
                    // branch looks up its method ID on each call.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }
            }
            
            /// <summary>
            /// DoNotGenerateAcw = true means this type binds the existing Java class named in the
            /// attribute and does not get its own generated Java wrapper class.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$MaxiCodeProperties", DoNotGenerateAcw = true)]
            public class MaxiCodeProperties : global::Java.Lang.Object
            {
                
                /// <summary>
                /// Same lazy class lookup as the other wrappers, backed by this class's own
                /// java_class_handle.
                /// </summary>
                internal static IntPtr class_ref
                {
                    // The '$' separators make this the nested class MaxiCodeProperties inside
                    // Symbologies inside CortexDecoderLibrary.
                    get { return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$MaxiCodeProperties", ref java_class_handle); }
                }

                /// <summary>
                /// Used by SaveProperties as the class for nonvirtual calls when a managed subclass
                /// calls the base implementation.
                /// </summary>
                protected override IntPtr ThresholdClass
                {
                    get { return class_ref; }
                }

                /// <summary>
                /// Compared with GetType() in SaveProperties. A subclass of MaxiCodeProperties
                /// never matches.
                /// </summary>
                protected override global::System.Type ThresholdType
                {
                    get { return typeof(MaxiCodeProperties); }
                }

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MaxiCodeProperties']/field[@name='enabled']"
                [Register("enabled")]
                public bool Enabled
                {
                    // Reads the Java instance field through JNI on every access. Nothing is cached
                    // on the managed side, so a value changed by Java code shows up on the next
                    // read.
                    get
                    {
                        // "Z" is the JNI signature for boolean. The getter and setter share one
                        // field ID, so whichever runs first resolves it.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // Reads from the Java object that Handle refers to. The returned bool
                            // is converted from the JNI boolean.
                            return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                        } finally {
                        }
                    }
                    // The setter writes directly into the Java object, so setting a value and
                    // reading it back goes through Java both times.
                    set
                    {
                        // Same lazy field-ID lookup as the getter. The shared static field means
                        // the lookup happens once per class, not once per accessor.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // The SetField overload for bool is chosen here, so the value is
                            // stored as a JNI boolean to match the "Z" field type.
                            JNIEnv.SetField(Handle, enabled_jfieldId, value);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Field ID for enabled, shared by both accessors and by every instance. Declaring
                /// it after the property is fine for a static field.
                /// </summary>
                static IntPtr enabled_jfieldId;
                /// <summary>
                /// Wraps a Java object that already exists. transfer tells the base class whether
                /// to take over the caller's reference or leave it alone.
                /// </summary>
                protected MaxiCodeProperties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Backing store for class_ref. It stays zero until class_ref is first read.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// ID of the no-argument Java constructor. It is filled only on the path that
                /// constructs exactly MaxiCodeProperties.
                /// </summary>
                static IntPtr id_ctor;

                // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MaxiCodeProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.MaxiCodeProperties' and count(parameter)=0]"
                [Register(".ctor", "()V", "")]
                public unsafe MaxiCodeProperties() : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // The base call starts with no handle. A nonzero Handle here means a Java peer
                    // is already attached, so no second Java object is created.
                    if (Handle != IntPtr.Zero)
                        return;

                    try {
                        // A managed subclass needs its own Java type behind it so that Java calls
                        // reach its overrides. Here the instance is created from GetType() instead
                        // of the plain library class.
                        if (GetType() != typeof(MaxiCodeProperties)) {
                            // Allocation and the constructor call are split. SetHandle attaches
                            // the new object first, then FinishCreateInstance runs the Java
                            // constructor, so any callback made during construction already finds
                            // this managed object. TransferLocalRef hands the returned local
                            // reference to SetHandle.
                            SetHandle(
                                JNIEnv.StartCreateInstance(GetType(), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                            JNIEnv.FinishCreateInstance(Handle, "()V");
                            return;
                        }

                        // The constructor is found by the JNI name "<init>" with signature "()V".
                        // The ID is cached for later constructions.
                        if (id_ctor == IntPtr.Zero)
                            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                        // Same two-step creation as the subclass path, but it uses class_ref and
                        // the cached constructor ID directly.
                        SetHandle(
                            JNIEnv.StartCreateInstance(class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                        // Runs the Java constructor on the object that was just allocated. Until
                        // this returns, the Java fields have not been initialised by Java code.
                        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
                    } finally {
                    }
                }


                /// <summary>
                /// Delegate handed to the runtime when Java's saveProperties is bound to managed
                /// code. It is built once and held in this static so it stays alive while native
                /// code can call it.
                /// </summary>
                static Delegate cb_saveProperties;

                /// <summary>
                /// Named as the third argument of the Register attribute on SaveProperties, which
                /// is how the runtime finds it. It returns the same delegate on every call.
                /// </summary>
                static Delegate GetSavePropertiesHandler()
                {
                    // JNINativeWrapper.CreateDelegate wraps n_SaveProperties so that a managed
                    // exception is passed back to Java rather than unwinding through the native
                    // frame.
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_SaveProperties);
                    return cb_saveProperties;
                }

                /// <summary>
                /// Entry point from Java: jnienv is the calling thread's JNI environment and
                /// native__this is the Java object whose saveProperties was called.
                /// </summary>
                static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    // Finds or creates the managed peer for the Java object. DoNotTransfer is used
                    // because the reference belongs to the JNI call and must not be released here.
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MaxiCodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MaxiCodeProperties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    // This is a virtual call, so a managed subclass's override runs. If that
                    // override calls the base, the nonvirtual branch below ends the round trip in
                    // Java.
                    __this.SaveProperties();
                }
                

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MaxiCodeProperties']/method[@name='saveProperties' and count(parameter)=0]"
                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual unsafe void SaveProperties()
                {
                    // Lazy method-ID lookup, the same as for the other wrapper classes.
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");
                    // Virtual dispatch for the exact binding type, nonvirtual dispatch for managed
                    // subclasses. This keeps base calls from overrides from bouncing back through
                    // Java.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }

                /// <summary>
                /// Cached method ID used by SaveProperties. It is separate from the one in
                /// Matrix2of5Properties because each class resolves IDs against its own Java class.
                /// </summary>
                static IntPtr id_saveProperties;
            }
            
            /// <summary>
            /// Binds the existing Java class MicroPDF417Properties. No Java wrapper class is
            /// generated for this type.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$MicroPDF417Properties", DoNotGenerateAcw = true)]
            public class MicroPDF417Properties : global::Java.Lang.Object
            {
                
                /// <summary>
                /// Lazy class lookup kept in this class's own java_class_handle.
                /// </summary>
                internal static IntPtr class_ref
                {
                    // JNI nested-class name. It must match the Java class exactly or every field
                    // and method lookup here fails.
                    get { return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$MicroPDF417Properties", ref java_class_handle); }
                }

                /// <summary>
                /// The class used for nonvirtual SaveProperties calls made from managed subclasses.
                /// </summary>
                protected override IntPtr ThresholdClass
                {
                    get { return class_ref; }
                }

                /// <summary>
                /// Compared with GetType() to tell this exact type from a managed subclass.
                /// </summary>
                protected override global::System.Type ThresholdType
                {
                    get { return typeof(MicroPDF417Properties); }
                }

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MicroPDF417Properties']/field[@name='enabled']"
                [Register("enabled")]
                public bool Enabled
                {
                    // Reads the Java field on every access. There is no managed copy to get out of
                    // step with Java.
                    get
                    {
                        // Field ID for the boolean "enabled" field, resolved on first use by
                        // either accessor.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // Reads the current value from the wrapped Java object.
                            return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                        } finally {
                        }
                    }
                    // Writes the value straight into the Java object's enabled field.
                    set
                    {
                        // Shares the ID lookup with the getter through enabled_jfieldId.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // Stored as a JNI boolean, matching the "Z" signature used in the
                            // lookup.
                            JNIEnv.SetField(Handle, enabled_jfieldId, value);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Static, so one field ID serves every MicroPDF417Properties instance.
                /// </summary>
                static IntPtr enabled_jfieldId;
                /// <summary>
                /// Used by the runtime to wrap a Java object that already exists. It does not
                /// create a new Java instance.
                /// </summary>
                protected MicroPDF417Properties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Filled by FindClass through class_ref and zero before that.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// Constructor ID, cached the first time exactly MicroPDF417Properties is
                /// constructed.
                /// </summary>
                static IntPtr id_ctor;

                // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MicroPDF417Properties']/constructor[@name='CortexDecoderLibrary.Symbologies.MicroPDF417Properties' and count(parameter)=0]"
                [Register(".ctor", "()V", "")]
                public unsafe MicroPDF417Properties() : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // Skips creation when a Java peer is already attached to this managed object.
                    if (Handle != IntPtr.Zero)
                        return;

                    try {
                        // For a managed subclass, the Java side is created from the subclass's own
                        // Java type so that overrides are reachable from Java.
                        if (GetType() != typeof(MicroPDF417Properties)) {
                            // The handle is attached before the Java constructor runs, so this
                            // object can be found if the constructor calls back into managed code.
                            SetHandle(
                                JNIEnv.StartCreateInstance(GetType(), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                            JNIEnv.FinishCreateInstance(Handle, "()V");
                            return;
                        }

                        // "<init>" with "()V" selects the no-argument constructor.
                        if (id_ctor == IntPtr.Zero)
                            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                        // Allocates the Java object and takes over the local reference that comes
                        // back.
                        SetHandle(
                            JNIEnv.StartCreateInstance(class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                        // Completes construction by invoking the cached constructor on the
                        // allocated object.
                        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
                    } finally {
                    }
                }


                /// <summary>
                /// Holds the callback delegate for saveProperties so it stays reachable for as long
                /// as Java may call it.
                /// </summary>
                static Delegate cb_saveProperties;

                /// <summary>
                /// The runtime finds this method through the Register attribute on SaveProperties.
                /// The delegate is created once and reused.
                /// </summary>
                static Delegate GetSavePropertiesHandler()
                {
                    // Wraps n_SaveProperties so exceptions are carried back to Java instead of
                    // crossing the native boundary.
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_SaveProperties);
                    return cb_saveProperties;
                }

                /// <summary>
                /// Called from Java with the thread's JNI environment and the Java object that
                /// received the call.
                /// </summary>
                static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    // Resolves the managed peer without taking ownership of the caller's
                    // reference.
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MicroPDF417Properties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MicroPDF417Properties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    // Dispatches virtually, so a managed override of SaveProperties runs when Java
                    // calls saveProperties.
                    __this.SaveProperties();
                }
                

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MicroPDF417Properties']/method[@name='saveProperties' and count(parameter)=0]"
                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual unsafe void SaveProperties()
                {
                    // Method ID resolved once against class_ref and then reused.
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");
                    // Choosing nonvirtual dispatch for subclasses keeps base calls from overrides
                    // from recursing through Java.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }

                /// <summary>
                /// Cached saveProperties method ID for MicroPDF417Properties.
                /// </summary>
                static IntPtr id_saveProperties;
            }
            
            /// <summary>
            /// Binds the existing Java class MicroQRProperties. It uses the same pattern as the
            /// MaxiCode and MicroPDF417 wrappers.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$MicroQRProperties", DoNotGenerateAcw = true)]
            public class MicroQRProperties : global::Java.Lang.Object
            {
                
                /// <summary>
                /// Lazy lookup through java_class_handle. The first read performs the JNI search.
                /// </summary>
                internal static IntPtr class_ref
                {
                    // JNI nested-class name for this binding.
                    get { return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$MicroQRProperties", ref java_class_handle); }
                }

                /// <summary>
                /// The class used for nonvirtual calls from managed subclasses.
                /// </summary>
                protected override IntPtr ThresholdClass
                {
                    get { return class_ref; }
                }

                /// <summary>
                /// Distinguishes exactly MicroQRProperties from any managed subclass.
                /// </summary>
                protected override global::System.Type ThresholdType
                {
                    get { return typeof(MicroQRProperties); }
                }

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MicroQRProperties']/field[@name='enabled']"
                [Register("enabled")]
                public bool Enabled
                {
                    // Reads the live Java field each time.
                    get
                    {
                        // "Z" marks a boolean field. The ID is shared with the setter.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // Returns the Java object's current enabled value.
                            return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                        } finally {
                        }
                    }
                    // Writes straight into the Java field. Java code reading enabled sees the
                    // change right away.
                    set
                    {
                        // Lazy field-ID lookup shared with the getter.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // The bool overload stores the value as a JNI boolean.
                            JNIEnv.SetField(Handle, enabled_jfieldId, value);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// One static field ID per class, valid for every instance.
                /// </summary>
                static IntPtr enabled_jfieldId;
                /// <summary>
                /// Wraps an existing Java object. It does not run the Java constructor.
                /// </summary>
                protected MicroQRProperties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Receives the class reference on the first read of class_ref.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// No-argument constructor ID, filled on the first exact-type construction.
                /// </summary>
                static IntPtr id_ctor;

                // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MicroQRProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.MicroQRProperties' and count(parameter)=0]"
                [Register(".ctor", "()V", "")]
                public unsafe MicroQRProperties() : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // Returns early when a Java peer is already present.
                    if (Handle != IntPtr.Zero)
                        return;

                    try {
                        // Managed subclasses get an instance of their own Java type so that their
                        // overrides can be called from Java.
                        if (GetType() != typeof(MicroQRProperties)) {
                            // Attaches the handle before the Java constructor runs, then finishes
                            // construction.
                            SetHandle(
                                JNIEnv.StartCreateInstance(GetType(), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                            JNIEnv.FinishCreateInstance(Handle, "()V");
                            return;
                        }

                        // Resolves "<init>" with "()V" once and caches it.
                        if (id_ctor == IntPtr.Zero)
                            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                        // Allocates the Java object. SetHandle takes over the returned local
                        // reference.
                        SetHandle(
                            JNIEnv.StartCreateInstance(class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                        // Runs the Java constructor on the allocated object.
                        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
                    } finally {
                    }
                }


                /// <summary>
                /// Keeps the Java-to-managed callback delegate alive after it has been handed to
                /// the runtime.
                /// </summary>
                static Delegate cb_saveProperties;

                /// <summary>
                /// Found by the runtime through the Register attribute. It returns one shared
                /// delegate.
                /// </summary>
                static Delegate GetSavePropertiesHandler()
                {
                    // The wrapped delegate passes managed exceptions back to Java.
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_SaveProperties);
                    return cb_saveProperties;
                }

                /// <summary>
                /// Java calls this for saveProperties on a Java object that is bound to a managed
                /// peer.
                /// </summary>
                static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    // Looks up the managed peer. The JNI reference stays owned by the caller.
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MicroQRProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MicroQRProperties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    // A virtual call, so a subclass override is the one that runs.
                    __this.SaveProperties();
                }
                

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MicroQRProperties']/method[@name='saveProperties' and count(parameter)=0]"
                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual unsafe void SaveProperties()
                {
                    // Lazy method-ID lookup for saveProperties.
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");
                    // Exact type gets a virtual call; a managed subclass gets a nonvirtual call on
                    // ThresholdClass so base calls end in Java.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }

                /// <summary>
                /// Cached saveProperties ID for MicroQRProperties.
                /// </summary>
                static IntPtr id_saveProperties;
            }
            
            /// <summary>
            /// Binds the Java MSIPlesseyProperties class. Besides enabled, it exposes a checksum
            /// mode, a minimum length and a flag for stripping the checksum.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyProperties", DoNotGenerateAcw = true)]
            public class MSIPlesseyProperties : global::Java.Lang.Object
            {
                

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyProperties']/field[@name='checksumProperties']"
                [Register("checksumProperties")]
                public global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum ChecksumProperties
                {
                    // GetObjectField returns a new local reference. GetObject with
                    // TransferLocalRef lets the wrapper take it over and release it, so repeated
                    // reads do not fill the JNI local-reference table.
                    get
                    {
                        // An object field's signature names its declared Java type as "L...;",
                        // which must match the field exactly for the lookup to succeed.
                        if (checksumProperties_jfieldId == IntPtr.Zero)
                            checksumProperties_jfieldId = JNIEnv.GetFieldID(class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                        try {
                            // Returns a managed wrapper around whatever enum constant the Java
                            // field currently holds.
                            return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum>(JNIEnv.GetObjectField(Handle, checksumProperties_jfieldId), JniHandleOwnership.TransferLocalRef);
                        } finally {
                        }
                    }
                    // Stores a checksum constant in the Java field by passing its JNI reference.
                    set
                    {
                        // Same lazy field-ID lookup as the getter, shared through
                        // checksumProperties_jfieldId.
                        if (checksumProperties_jfieldId == IntPtr.Zero)
                            checksumProperties_jfieldId = JNIEnv.GetFieldID(class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                        // ToLocalJniHandle makes a fresh local reference for value, which is
                        // released in the finally below even if SetField throws.
                        IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                        try {
                            // The Java field now points at the same Java enum object that value
                            // wraps.
                            JNIEnv.SetField(Handle, checksumProperties_jfieldId, native_value);
                        } finally {
                            // Releases only the temporary local reference. The Java field keeps
                            // its own reference to the object.
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }
                
                /// <summary>
                /// Field ID shared by both accessors of ChecksumProperties.
                /// </summary>
                static IntPtr checksumProperties_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyProperties']/field[@name='enabled']"
                [Register("enabled")]
                public bool Enabled
                {
                    // Reads the boolean enabled field directly from Java.
                    get
                    {
                        // "Z" signature, resolved on first use.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // Returns the live Java value.
                            return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                        } finally {
                        }
                    }
                    // Writes enabled straight into the Java object.
                    set
                    {
                        // Shares the cached field ID with the getter.
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        try {
                            // Stored as a JNI boolean.
                            JNIEnv.SetField(Handle, enabled_jfieldId, value);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Static field ID for enabled, shared by every MSIPlesseyProperties instance.
                /// </summary>
                static IntPtr enabled_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyProperties']/field[@name='minimumLength']"
                [Register("minimumLength")]
                public int MinimumLength
                {
                    // Reads the Java int field minimumLength on every access.
                    get
                    {
                        // "I" is the JNI signature for int.
                        if (minimumLength_jfieldId == IntPtr.Zero)
                            minimumLength_jfieldId = JNIEnv.GetFieldID(class_ref, "minimumLength", "I");
                        try {
                            // Returns the current Java value without caching it on the managed
                            // side.
                            return JNIEnv.GetIntField(Handle, minimumLength_jfieldId);
                        } finally {
                        }
                    }
                    // No range check is made here. Any int, including zero or a negative number,
                    // is written as given.
                    set
                    {
                        // Lazy field-ID lookup shared with the getter.
                        if (minimumLength_jfieldId == IntPtr.Zero)
                            minimumLength_jfieldId = JNIEnv.GetFieldID(class_ref, "minimumLength", "I");
                        try {
                            // The int overload of SetField matches the "I" field type.
                            JNIEnv.SetField(Handle, minimumLength_jfieldId, value);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Cached ID for minimumLength.
                /// </summary>
                static IntPtr minimumLength_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyProperties']/field[@name='stripChecksumEnabled']"
                [Register("stripChecksumEnabled")]
                public bool StripChecksumEnabled
                {
                    // Reads the boolean stripChecksumEnabled field from Java.
                    get
                    {
                        // Boolean field, signature "Z", looked up once.
                        if (stripChecksumEnabled_jfieldId == IntPtr.Zero)
                            stripChecksumEnabled_jfieldId = JNIEnv.GetFieldID(class_ref, "stripChecksumEnabled", "Z");
                        try {
                            // Returns the current Java value.
                            return JNIEnv.GetBooleanField(Handle, stripChecksumEnabled_jfieldId);
                        } finally {
                        }
                    }
                    // Writes the flag straight into the Java object.
                    set
                    {
                        // Shares the cached ID with the getter.
                        if (stripChecksumEnabled_jfieldId == IntPtr.Zero)
                            stripChecksumEnabled_jfieldId = JNIEnv.GetFieldID(class_ref, "stripChecksumEnabled", "Z");
                        try {
                            // Stored as a JNI boolean.
                            JNIEnv.SetField(Handle, stripChecksumEnabled_jfieldId, value);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Cached ID for stripChecksumEnabled.
                /// </summary>
                static IntPtr stripChecksumEnabled_jfieldId;
                /// <summary>
                /// Declared after the properties that use it. That is harmless for a static
                /// property, which resolves the class on first use.
                /// </summary>
                internal static IntPtr class_ref
                {
                    // JNI nested-class name for MSIPlesseyProperties.
                    get { return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyProperties", ref java_class_handle); }
                }

                /// <summary>
                /// The class used when a managed subclass calls the base SaveProperties.
                /// </summary>
                protected override IntPtr ThresholdClass
                {
                    get { return class_ref; }
                }

                /// <summary>
                /// Compared with GetType() to pick virtual or nonvirtual dispatch.
                /// </summary>
                protected override global::System.Type ThresholdType
                {
                    get { return typeof(MSIPlesseyProperties); }
                }

                /// <summary>
                /// Wraps an existing Java object. It does not construct a new one.
                /// </summary>
                protected MSIPlesseyProperties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Filled through class_ref on first use.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// Cached ID of the no-argument Java constructor.
                /// </summary>
                static IntPtr id_ctor;

                // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.MSIPlesseyProperties' and count(parameter)=0]"
                [Register(".ctor", "()V", "")]
                public unsafe MSIPlesseyProperties() : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // A handle that is already attached means the Java peer exists, so creation is
                    // skipped.
                    if (Handle != IntPtr.Zero)
                        return;

                    try {
                        // Managed subclasses are backed by their own Java type so that Java calls
                        // reach their overrides.
                        if (GetType() != typeof(MSIPlesseyProperties)) {
                            // Attaches the handle first so callbacks during the Java constructor
                            // can find this object.
                            SetHandle(
                                JNIEnv.StartCreateInstance(GetType(), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                            JNIEnv.FinishCreateInstance(Handle, "()V");
                            return;
                        }

                        // Resolves "<init>" "()V" once for exact-type construction.
                        if (id_ctor == IntPtr.Zero)
                            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                        // Allocates the Java object and takes over the local reference.
                        SetHandle(
                            JNIEnv.StartCreateInstance(class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                        // Runs the Java constructor to finish construction.
                        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
                    } finally {
                    }
                }


                /// <summary>
                /// Keeps the callback delegate for Java-originated saveProperties calls alive.
                /// </summary>
                static Delegate cb_saveProperties;

                /// <summary>
                /// Found through the Register attribute on SaveProperties and built only once.
                /// </summary>
                static Delegate GetSavePropertiesHandler()
                {
                    // Wraps n_SaveProperties so managed exceptions are carried back to Java.
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_SaveProperties);
                    return cb_saveProperties;
                }

                /// <summary>
                /// Java-side entry for saveProperties on an object bound to a managed peer.
                /// </summary>
                static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    // Resolves the managed peer without taking over the JNI reference.
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyProperties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    // A virtual call, so a subclass override runs when Java triggers the save.
                    __this.SaveProperties();
                }
                

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyProperties']/method[@name='saveProperties' and count(parameter)=0]"
                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual unsafe void SaveProperties()
                {
                    // Lazy lookup of the saveProperties method ID.
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");
                    // Nonvirtual dispatch for subclasses prevents recursion when an override calls
                    // the base implementation.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }

                /// <summary>
                /// Cached saveProperties ID for MSIPlesseyProperties.
                /// </summary>
                static IntPtr id_saveProperties;
            }
            
            /// <summary>
            /// Mirrors a Java enum. The class is sealed and its constructor internal, so instances
            /// only come from Java, through the static constant properties, ValueOf or Values.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum", DoNotGenerateAcw = true)]
            public sealed class MSIPlesseyPropertiesChecksum : global::Java.Lang.Enum
            {
                

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyPropertiesChecksum']/field[@name='MSIPlesseyPropertiesChecksum_Disabled']"
                [Register("MSIPlesseyPropertiesChecksum_Disabled")]
                public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum MSIPlesseyPropertiesChecksumDisabled
                {
                    // Each read fetches the constant from a static field of the Java class, so no
                    // instance handle is needed.
                    get
                    {
                        // Static field IDs are looked up with GetStaticFieldID. The "L...;"
                        // signature is the enum's own type.
                        if (MSIPlesseyPropertiesChecksum_Disabled_jfieldId == IntPtr.Zero)
                            MSIPlesseyPropertiesChecksum_Disabled_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MSIPlesseyPropertiesChecksum_Disabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                        try {
                            // Takes class_ref rather than Handle because the constant lives on the
                            // class. The returned local reference is handed to the wrapper.
                            return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, MSIPlesseyPropertiesChecksum_Disabled_jfieldId), JniHandleOwnership.TransferLocalRef);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Cached static field ID for the Disabled constant.
                /// </summary>
                static IntPtr MSIPlesseyPropertiesChecksum_Disabled_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyPropertiesChecksum']/field[@name='MSIPlesseyPropertiesChecksum_EnabledMod10']"
                [Register("MSIPlesseyPropertiesChecksum_EnabledMod10")]
                public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum MSIPlesseyPropertiesChecksumEnabledMod10
                {
                    // Reads the EnabledMod10 constant from the class's static field.
                    get
                    {
                        // Resolved once. The Java field name keeps its underscore, unlike the
                        // managed property name.
                        if (MSIPlesseyPropertiesChecksum_EnabledMod10_jfieldId == IntPtr.Zero)
                            MSIPlesseyPropertiesChecksum_EnabledMod10_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MSIPlesseyPropertiesChecksum_EnabledMod10", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                        try {
                            // Wraps the static constant, taking over the local reference from
                            // GetStaticObjectField.
                            return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, MSIPlesseyPropertiesChecksum_EnabledMod10_jfieldId), JniHandleOwnership.TransferLocalRef);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Cached static field ID for EnabledMod10.
                /// </summary>
                static IntPtr MSIPlesseyPropertiesChecksum_EnabledMod10_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyPropertiesChecksum']/field[@name='MSIPlesseyPropertiesChecksum_EnabledMod10_10']"
                [Register("MSIPlesseyPropertiesChecksum_EnabledMod10_10")]
                public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum MSIPlesseyPropertiesChecksumEnabledMod1010
                {
                    // Reads the EnabledMod10_10 constant. In the managed name the underscore is
                    // dropped, giving MSIPlesseyPropertiesChecksumEnabledMod1010.
                    get
                    {
                        // Lazy static field-ID lookup.
                        if (MSIPlesseyPropertiesChecksum_EnabledMod10_10_jfieldId == IntPtr.Zero)
                            MSIPlesseyPropertiesChecksum_EnabledMod10_10_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MSIPlesseyPropertiesChecksum_EnabledMod10_10", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                        try {
                            // Returns a wrapper around the static constant.
                            return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, MSIPlesseyPropertiesChecksum_EnabledMod10_10_jfieldId), JniHandleOwnership.TransferLocalRef);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Cached static field ID for EnabledMod10_10.
                /// </summary>
                static IntPtr MSIPlesseyPropertiesChecksum_EnabledMod10_10_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyPropertiesChecksum']/field[@name='MSIPlesseyPropertiesChecksum_EnabledMod11_10']"
                [Register("MSIPlesseyPropertiesChecksum_EnabledMod11_10")]
                public static global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum MSIPlesseyPropertiesChecksumEnabledMod1110
                {
                    // Reads the EnabledMod11_10 constant, exposed as
                    // MSIPlesseyPropertiesChecksumEnabledMod1110.
                    get
                    {
                        // Lazy static field-ID lookup.
                        if (MSIPlesseyPropertiesChecksum_EnabledMod11_10_jfieldId == IntPtr.Zero)
                            MSIPlesseyPropertiesChecksum_EnabledMod11_10_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MSIPlesseyPropertiesChecksum_EnabledMod11_10", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                        try {
                            // Returns a wrapper around the static constant.
                            return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, MSIPlesseyPropertiesChecksum_EnabledMod11_10_jfieldId), JniHandleOwnership.TransferLocalRef);
                        } finally {
                        }
                    }
                }
                
                /// <summary>
                /// Cached static field ID for EnabledMod11_10.
                /// </summary>
                static IntPtr MSIPlesseyPropertiesChecksum_EnabledMod11_10_jfieldId;
                /// <summary>
                /// Every static field and method lookup in this enum goes through this lazily
                /// resolved class.
                /// </summary>
                internal static IntPtr class_ref
                {
                    // JNI nested-class name of the Java enum.
                    get { return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum", ref java_class_handle); }
                }

                /// <summary>
                /// Reports the Java class for this binding type.
                /// </summary>
                protected override IntPtr ThresholdClass
                {
                    get { return class_ref; }
                }

                /// <summary>
                /// Reports the managed type for this binding.
                /// </summary>
                protected override global::System.Type ThresholdType
                {
                    get { return typeof(MSIPlesseyPropertiesChecksum); }
                }

                /// <summary>
                /// Internal, so outside code can only get constants from Java and never builds its
                /// own.
                /// </summary>
                internal MSIPlesseyPropertiesChecksum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Receives the enum's class reference on first use.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// Cached ID of the static valueOf(String) method.
                /// </summary>
                static IntPtr id_valueOf_Ljava_lang_String_;

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyPropertiesChecksum']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
                [Register("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;", "")]
                public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum ValueOf(string p0)
                {
                    // Resolved once with the full JNI signature, which takes a String and returns
                    // this enum type.
                    if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                        id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                    // NewString copies the managed string into a new Java string local reference,
                    // which is deleted in the finally.
                    IntPtr native_p0 = JNIEnv.NewString(p0);
                    try {
                        // stackalloc puts the single JNI argument on the stack for this call only.
                        // That is why the method is unsafe.
                        JValue* __args = stackalloc JValue [1];
                        __args [0] = new JValue (native_p0);
                        // Java's valueOf matches the exact Java constant name, for example
                        // "MSIPlesseyPropertiesChecksum_EnabledMod10", not the managed property
                        // name. For a name with no constant, Java throws IllegalArgumentException.
                        return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    } finally {
                        // Frees the temporary Java string whether or not the call succeeded.
                        JNIEnv.DeleteLocalRef(native_p0);
                    }
                }

                /// <summary>
                /// Cached ID of the static values() method.
                /// </summary>
                static IntPtr id_values;

                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/class[@name='Symbologies']/class[@name='MSIPlesseyPropertiesChecksum']/method[@name='values' and count(parameter)=0]"
                [Register("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;", "")]
                public static unsafe global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum[] Values()
                {
                    // Resolved once. The signature returns a Java array of this enum type.
                    if (id_values == IntPtr.Zero)
                        id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$MSIPlesseyPropertiesChecksum;");
                    // Java's values() returns a new array in declaration order. GetArray copies
                    // its elements into a managed array of wrappers and takes over the array's
                    // local reference.
                    return (global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum[]) JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rensanor.CortexDecoderLibrary.Symbologies.MSIPlesseyPropertiesChecksum));
                }
            }
            
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$NEC2of5Properties", DoNotGenerateAcw = true)]
            public partial class NEC2of5Properties : global::Java.Lang.Object
            {
                /// <summary>
                /// Field ID for NEC2of5Properties' checksumProperties field, kept in this class
                /// because IDs are resolved per Java class.
                /// </summary>
                static IntPtr checksumProperties_jfieldId;

                /// <summary>
                /// Field ID for NEC2of5Properties' enabled field.
                /// </summary>
                static IntPtr enabled_jfieldId;

                /// <summary>
                /// Receives NEC2of5Properties' class reference through FindClass.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// Cached ID of NEC2of5Properties' no-argument constructor.
                /// </summary>
                static IntPtr id_ctor;

                /// <summary>
                /// Keeps NEC2of5Properties' saveProperties callback delegate alive.
                /// </summary>
                static Delegate cb_saveProperties;

                /// <summary>
                /// Cached saveProperties method ID for NEC2of5Properties.
                /// </summary>
                static IntPtr id_saveProperties;
            }
        }
    }
}
