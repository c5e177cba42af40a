/*
 * Exposes a Java barcode-decoder library's per-symbology settings objects to .NET, so managed code
 * can read and write their fields and call saveProperties on them. Each wrapper finds its Java
 * class through class_ref, keeping the result in java_class_handle, and caches JNI field and
 * method IDs in static fields the first time a member is used. Property getters and setters work
 * directly on the Java object's fields; nothing is stored on the managed side. Managed calls reach
 * Java through SaveProperties. Java calls on a managed subclass come back through
 * GetSavePropertiesHandler and n_SaveProperties. The Code39 checksum option is a wrapped Java enum
 * with static constants, ValueOf and Values.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{

	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
        public partial class Symbologies : Java.Lang.Object
        {
            public partial class Code128Properties : Java.Lang.Object
            {
                /// <summary>
                /// Creates a new Java instance for this wrapper. The base constructor gets
                /// IntPtr.Zero with DoNotTransfer, so no handle exists yet and the body must create
                /// one. The steps below choose which Java class to instantiate.
                /// </summary>
                [Register(".ctor", "()V", "")]
                public Code128Properties() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // A nonzero handle means the Java object already exists and is being attached
                    // to its managed peer. Creating a second Java instance here would leave one of
                    // the two unattached.
                    if (Handle != IntPtr.Zero)
                        return;

                    // A managed subclass needs an instance of its own generated Java type, so that
                    // Java-side calls to overridden methods are routed back into managed code.
                    // Instantiating the base Java class would bypass those overrides.
                    if (GetType() != typeof(Code128Properties))
                    {
                        // StartCreateInstance returns a local reference, and TransferLocalRef
                        // gives the wrapper ownership of it. FinishCreateInstance then runs the
                        // Java no-argument "()V" constructor on that object.
                        SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                        return;
                    }

                    // The "<init>" method ID does not change for the class, so it is looked up
                    // once and kept in a static field for every later construction.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");

                    // This path runs only when the runtime type is exactly the bound type. It
                    // allocates through the bound Java class and its cached constructor ID, using
                    // the same start/finish split and ownership transfer as the subclass path.
                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
                }

                /// <summary>
                /// Connector named in the Register attribute on saveProperties, used when a managed
                /// subclass overrides SaveProperties. It wraps n_SaveProperties in a delegate that
                /// is built once and then handed out on every later call.
                /// </summary>
                private static Delegate GetSavePropertiesHandler()
                {
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SaveProperties));
                    return cb_saveProperties;
                }

                /// <summary>
                /// Entry point for calls from Java. It receives the JNI environment and the Java
                /// "this" reference, finds or creates the managed wrapper for that reference, and
                /// calls the virtual SaveProperties so that a managed override runs.
                /// </summary>
                private static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    // DoNotTransfer is used because the reference belongs to the calling Java
                    // frame, and the wrapper must not delete it.
                    var properties = Java.Lang.Object.GetObject<Code128Properties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    properties.SaveProperties();
                }

                /// <summary>
                /// Calls the Java saveProperties on the wrapped object. The method ID is resolved
                /// on first use and reused afterwards.
                /// </summary>
                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual void SaveProperties()
                {
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");

                    // For the exact bound type, a normal virtual call is enough. For a managed
                    // subclass, a virtual call would go to the subclass's Java type and back into
                    // the managed override, so an override calling base.SaveProperties() would
                    // recurse. The nonvirtual call runs the bound Java class's own implementation
                    // instead. In that branch the ID is looked up again on each call rather than
                    // taken from the cache.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }
            }

            /// <summary>
            /// Wrapper for the Code32 settings object, with one boolean field plus the same
            /// construction and saveProperties handling as Code128Properties. DoNotGenerateAcw
            /// means no Java type is generated for this class itself; it binds to the existing Java
            /// class named in the attribute.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$Code32Properties", DoNotGenerateAcw = true)]
            public class Code32Properties : Java.Lang.Object
            {
                /// <summary>
                /// Cached JNI field ID for "enabled"; zero means it has not been looked up yet.
                /// </summary>
                private static IntPtr enabled_jfieldId;
                /// <summary>
                /// Filled by JNIEnv.FindClass through class_ref and shared by every member of this
                /// class that needs the Java class.
                /// </summary>
                internal static IntPtr java_class_handle;
                private static IntPtr id_ctor;
                private static Delegate cb_saveProperties;
                private static IntPtr id_saveProperties;

                /// <summary>
                /// Reads and writes the Java boolean field ("Z" signature) directly, so a value set
                /// here is what any Java code reading the same object sees.
                /// </summary>
                [Register("enabled")]
                public bool Enabled
                {
                    get
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                    }
                    set
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        JNIEnv.SetField(Handle, enabled_jfieldId, value);
                    }
                }

                /// <summary>
                /// Finds the Java class by its binary name, where "$" separates nested classes.
                /// Passing java_class_handle by ref lets FindClass keep the result so the lookup
                /// happens once.
                /// </summary>
                internal static IntPtr class_ref => JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$Code32Properties", ref java_class_handle);

                /// <summary>
                /// ThresholdClass and ThresholdType tell the base machinery and SaveProperties
                /// which Java class and managed type this binding stands for. That is how a managed
                /// subclass is told apart from the bound type.
                /// </summary>
                protected override IntPtr ThresholdClass => class_ref;

                protected override Type ThresholdType => typeof(Code32Properties);

                /// <summary>
                /// Used when wrapping an existing Java object, such as one returned by GetObject.
                /// The transfer flag says whether the wrapper takes ownership of the reference
                /// passed in.
                /// </summary>
                protected Code32Properties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Follows the same sequence as Code128Properties: return if a handle exists, build
                /// the subclass's Java type for managed subclasses, otherwise call this class's
                /// cached "&lt;init&gt;".
                /// </summary>
                [Register(".ctor", "()V", "")]
                public Code32Properties() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    if (Handle != IntPtr.Zero)
                        return;

                    if (GetType() != typeof(Code32Properties))
                    {
                        SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                        return;
                    }

                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");

                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
                }

                /// <summary>
                /// Builds and caches the connector delegate used by Java-side overrides of
                /// saveProperties, once per class.
                /// </summary>
                private static Delegate GetSavePropertiesHandler()
                {
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SaveProperties));
                    return cb_saveProperties;
                }

                /// <summary>
                /// Called from Java; wraps native__this without taking ownership and calls the
                /// virtual SaveProperties.
                /// </summary>
                private static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    var properties = Java.Lang.Object.GetObject<Code32Properties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    properties.SaveProperties();
                }

                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual void SaveProperties()
                {
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");

                    // Uses a virtual call for the exact type and a nonvirtual call for a managed
                    // subclass, so that an override calling base does not loop back into itself.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }
            }

            /// <summary>
            /// Code39 settings wrapper with four scalar fields and one enum-valued field,
            /// checksumProperties, whose values come from Code39PropertiesChecksum below.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$Code39Properties", DoNotGenerateAcw = true)]
            public class Code39Properties : Java.Lang.Object
            {
                /// <summary>
                /// Each ID below starts at zero and is filled by its property on the first get or
                /// set; the getter and setter share the same ID.
                /// </summary>
                private static IntPtr asciiModeEnabled_jfieldId;
                private static IntPtr checksumProperties_jfieldId;
                private static IntPtr enabled_jfieldId;
                private static IntPtr minimumLength_jfieldId;
                private static IntPtr stripStartStopCharactersEnabled_jfieldId;
                internal static IntPtr java_class_handle;
                private static IntPtr id_ctor;
                private static Delegate cb_saveProperties;
                private static IntPtr id_saveProperties;

                /// <summary>
                /// Boolean field read and written through its "Z" signature, straight on the Java
                /// object.
                /// </summary>
                [Register("asciiModeEnabled")]
                public bool AsciiModeEnabled
                {
                    get
                    {
                        if (asciiModeEnabled_jfieldId == IntPtr.Zero)
                            asciiModeEnabled_jfieldId = JNIEnv.GetFieldID(class_ref, "asciiModeEnabled", "Z");
                        return JNIEnv.GetBooleanField(Handle, asciiModeEnabled_jfieldId);
                    }
                    set
                    {
                        if (asciiModeEnabled_jfieldId == IntPtr.Zero)
                            asciiModeEnabled_jfieldId = JNIEnv.GetFieldID(class_ref, "asciiModeEnabled", "Z");
                        JNIEnv.SetField(Handle, asciiModeEnabled_jfieldId, value);
                    }
                }

                /// <summary>
                /// Object-typed field described by the nested enum class's JNI signature. The
                /// signature string must match the Java declaration exactly, or GetFieldID fails.
                /// </summary>
                [Register("checksumProperties")]
                public Code39PropertiesChecksum ChecksumProperties
                {
                    get
                    {
                        if (checksumProperties_jfieldId == IntPtr.Zero)
                            checksumProperties_jfieldId = JNIEnv.GetFieldID(class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");
                        // GetObjectField returns a new local reference. TransferLocalRef hands it
                        // to the returned wrapper, so it is released with that wrapper instead of
                        // being left in the local table.
                        return Java.Lang.Object.GetObject<Code39PropertiesChecksum>(JNIEnv.GetObjectField(Handle, checksumProperties_jfieldId), JniHandleOwnership.TransferLocalRef);
                    }
                    set
                    {
                        if (checksumProperties_jfieldId == IntPtr.Zero)
                            checksumProperties_jfieldId = JNIEnv.GetFieldID(class_ref, "checksumProperties", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");

                        // Converts the managed wrapper into a fresh local JNI reference for the
                        // call.
                        IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                        try
                        {
                            // After this, the Java field holds its own reference to the enum
                            // constant, so the local one can be dropped.
                            JNIEnv.SetField(Handle, checksumProperties_jfieldId, native_value);
                        }
                        finally
                        {
                            // Deleted in finally so the local reference is freed even when
                            // SetField throws. Repeated sets therefore do not fill the JNI local
                            // reference table.
                            JNIEnv.DeleteLocalRef(native_value);
                        }
                    }
                }

                [Register("enabled")]
                public bool Enabled
                {
                    get
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                    }
                    set
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        JNIEnv.SetField(Handle, enabled_jfieldId, value);
                    }
                }

                /// <summary>
                /// Integer field with "I" signature. The value is written as given; this side does
                /// no range check.
                /// </summary>
                [Register("minimumLength")]
                public int MinimumLength
                {
                    get
                    {
                        if (minimumLength_jfieldId == IntPtr.Zero)
                            minimumLength_jfieldId = JNIEnv.GetFieldID(class_ref, "minimumLength", "I");
                        return JNIEnv.GetIntField(Handle, minimumLength_jfieldId);
                    }
                    set
                    {
                        if (minimumLength_jfieldId == IntPtr.Zero)
                            minimumLength_jfieldId = JNIEnv.GetFieldID(class_ref, "minimumLength", "I");
                        JNIEnv.SetField(Handle, minimumLength_jfieldId, value);
                    }
                }

                /// <summary>
                /// Boolean field handled like asciiModeEnabled, with its own cached ID.
                /// </summary>
                [Register("stripStartStopCharactersEnabled")]
                public bool StripStartStopCharactersEnabled
                {
                    get
                    {
                        if (stripStartStopCharactersEnabled_jfieldId == IntPtr.Zero)
                            stripStartStopCharactersEnabled_jfieldId = JNIEnv.GetFieldID(class_ref, "stripStartStopCharactersEnabled", "Z");
                        return JNIEnv.GetBooleanField(Handle, stripStartStopCharactersEnabled_jfieldId);
                    }
                    set
                    {
                        if (stripStartStopCharactersEnabled_jfieldId == IntPtr.Zero)
                            stripStartStopCharactersEnabled_jfieldId = JNIEnv.GetFieldID(class_ref, "stripStartStopCharactersEnabled", "Z");
                        JNIEnv.SetField(Handle, stripStartStopCharactersEnabled_jfieldId, value);
                    }
                }

                /// <summary>
                /// The class lookup is kept in java_class_handle after the first FindClass.
                /// </summary>
                internal static IntPtr class_ref => JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$Code39Properties", ref java_class_handle);

                protected override IntPtr ThresholdClass => class_ref;

                protected override Type ThresholdType => typeof(Code39Properties);

                /// <summary>
                /// Wraps a Java reference that already exists, under the ownership rule given by
                /// transfer.
                /// </summary>
                protected Code39Properties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Creates the Java object the same way as the other settings wrappers: an existing
                /// handle returns early, and managed subclasses get their own Java type.
                /// </summary>
                [Register(".ctor", "()V", "")]
                public Code39Properties() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    if (Handle != IntPtr.Zero)
                        return;

                    if (GetType() != typeof(Code39Properties))
                    {
                        SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                        return;
                    }

                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");

                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
                }

                /// <summary>
                /// Connector for Java-side saveProperties overrides; the delegate is built once and
                /// reused.
                /// </summary>
                private static Delegate GetSavePropertiesHandler()
                {
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SaveProperties));
                    return cb_saveProperties;
                }

                /// <summary>
                /// Java-to-managed bridge. It wraps the caller's reference without owning it, then
                /// dispatches to the virtual SaveProperties.
                /// </summary>
                private static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    var properties = Java.Lang.Object.GetObject<Code39Properties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    properties.SaveProperties();
                }

                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual void SaveProperties()
                {
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");

                    // Nonvirtual dispatch for subclasses keeps a base call inside an override from
                    // re-entering that override.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }
            }

            /// <summary>
            /// Binds a Java enum with three constants, each exposed as a static property. These
            /// values are what Code39Properties.ChecksumProperties accepts and returns.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum", DoNotGenerateAcw = true)]
            public sealed class Code39PropertiesChecksum : Java.Lang.Enum
            {
                /// <summary>
                /// Static field IDs for the three constants, each looked up when its property is
                /// first read.
                /// </summary>
                private static IntPtr Code39PropertiesChecksum_Disabled_jfieldId;
                private static IntPtr Code39PropertiesChecksum_Enabled_jfieldId;
                private static IntPtr Code39PropertiesChecksum_EnabledStripCheckCharacter_jfieldId;
                internal static IntPtr java_class_handle;
                /// <summary>
                /// Cached method IDs for the enum's static valueOf and values methods.
                /// </summary>
                private static IntPtr id_valueOf_Ljava_lang_String_;
                private static IntPtr id_values;

                /// <summary>
                /// Disables the ability to decode with optional checksum character.
                /// </summary>
                [Register("Code39PropertiesChecksum_Disabled")]
                public static Code39PropertiesChecksum Code39PropertiesChecksumDisabled
                {
                    // Reads the static field on the class, not on an instance. The returned local
                    // reference is passed to the wrapper through TransferLocalRef.
                    get
                    {
                        if (Code39PropertiesChecksum_Disabled_jfieldId == IntPtr.Zero)
                            Code39PropertiesChecksum_Disabled_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "Code39PropertiesChecksum_Disabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");
                        return Java.Lang.Object.GetObject<Code39PropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, Code39PropertiesChecksum_Disabled_jfieldId), JniHandleOwnership.TransferLocalRef);
                    }
                }

                /// <summary>
                /// Enables the ability to decode with optional checksum character. 
                /// </summary>
                [Register("Code39PropertiesChecksum_Enabled")]
                public static Code39PropertiesChecksum Code39PropertiesChecksumEnabled
                {
                    // Uses the same static-field read as the Disabled constant, with its own
                    // cached ID.
                    get
                    {
                        if (Code39PropertiesChecksum_Enabled_jfieldId == IntPtr.Zero)
                            Code39PropertiesChecksum_Enabled_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "Code39PropertiesChecksum_Enabled", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");
                        return Java.Lang.Object.GetObject<Code39PropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, Code39PropertiesChecksum_Enabled_jfieldId), JniHandleOwnership.TransferLocalRef);
                    }
                }

                /// <summary>
                /// Enables the ability to decode with optional checksum character with 
                /// optionally discarding the checksum character.
                /// </summary>
                [Register("Code39PropertiesChecksum_EnabledStripCheckCharacter")]
                public static Code39PropertiesChecksum Code39PropertiesChecksumEnabledStripCheckCharacter
                {
                    // Uses the same static-field read, for the third constant.
                    get
                    {
                        if (Code39PropertiesChecksum_EnabledStripCheckCharacter_jfieldId == IntPtr.Zero)
                            Code39PropertiesChecksum_EnabledStripCheckCharacter_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "Code39PropertiesChecksum_EnabledStripCheckCharacter", "Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");
                        return Java.Lang.Object.GetObject<Code39PropertiesChecksum>(JNIEnv.GetStaticObjectField(class_ref, Code39PropertiesChecksum_EnabledStripCheckCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
                    }
                }

                /// <summary>
                /// The enum's class lookup, cached after the first FindClass.
                /// </summary>
                internal static IntPtr class_ref => JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum", ref java_class_handle);

                protected override IntPtr ThresholdClass => class_ref;

                protected override Type ThresholdType => typeof(Code39PropertiesChecksum);

                /// <summary>
                /// Internal, so only code in this assembly wraps raw references. Callers get
                /// instances only from the static properties, ValueOf or Values.
                /// </summary>
                internal Code39PropertiesChecksum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Looks up a constant by its exact Java name. For example,
                /// "Code39PropertiesChecksum_Enabled" gives the same constant as
                /// Code39PropertiesChecksumEnabled. Java's enum valueOf throws
                /// IllegalArgumentException when no constant has the given name.
                /// </summary>
                [Register("valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;", "")]
                public static Code39PropertiesChecksum ValueOf(string p0)
                {
                    if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                        id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");

                    // NewString creates a Java string as a local reference. The finally block
                    // deletes it whether the call returns or throws.
                    IntPtr native_p0 = JNIEnv.NewString(p0);
                    try
                    {
                        var args = new JValue[] { new JValue(native_p0) };
                        // The returned constant arrives as a local reference, and the new wrapper
                        // takes ownership of it.
                        return Java.Lang.Object.GetObject<Code39PropertiesChecksum>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                        JNIEnv.DeleteLocalRef(native_p0);
                    }
                }

                /// <summary>
                /// Returns the constants in Java declaration order; Java's values() builds a new
                /// array on each call.
                /// </summary>
                [Register("values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;", "")]
                public static Code39PropertiesChecksum[] Values()
                {
                    if (id_values == IntPtr.Zero)
                        id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/rensanor/CortexDecoderLibrary$Symbologies$Code39PropertiesChecksum;");

                    // GetArray converts the Java array into a managed array of wrappers.
                    // TransferLocalRef lets it release the Java array reference afterwards.
                    return (Code39PropertiesChecksum[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(Code39PropertiesChecksum));
                }
            }

            /// <summary>
            /// Code49 wrapper with the same shape as Code32Properties: one boolean field plus
            /// construction and saveProperties handling.
            /// </summary>
            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$Code49Properties", DoNotGenerateAcw = true)]
            public class Code49Properties : Java.Lang.Object
            {
                /// <summary>
                /// Field ID for "enabled", looked up on first get or set.
                /// </summary>
                private static IntPtr enabled_jfieldId;
                internal static IntPtr java_class_handle;
                private static IntPtr id_ctor;
                private static Delegate cb_saveProperties;
                private static IntPtr id_saveProperties;

                /// <summary>
                /// Boolean field read and written directly on the Java object.
                /// </summary>
                [Register("enabled")]
                public bool Enabled
                {
                    get
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                    }
                    set
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        JNIEnv.SetField(Handle, enabled_jfieldId, value);
                    }
                }

                /// <summary>
                /// Binary-name class lookup, kept in java_class_handle after the first call.
                /// </summary>
                internal static IntPtr class_ref => JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$Code49Properties", ref java_class_handle);

                protected override IntPtr ThresholdClass => class_ref;

                protected override Type ThresholdType => typeof(Code49Properties);

                /// <summary>
                /// Wraps an existing Java reference under the given ownership rule.
                /// </summary>
                protected Code49Properties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Standard creation sequence: return early if a handle exists, use the subclass's
                /// Java type for managed subclasses, otherwise call the cached constructor.
                /// </summary>
                [Register(".ctor", "()V", "")]
                public Code49Properties() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    if (Handle != IntPtr.Zero)
                        return;

                    if (GetType() != typeof(Code49Properties))
                    {
                        SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                        return;
                    }

                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");

                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
                }

                /// <summary>
                /// Connector for Java-side overrides, with the delegate cached after the first
                /// call.
                /// </summary>
                private static Delegate GetSavePropertiesHandler()
                {
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SaveProperties));
                    return cb_saveProperties;
                }

                /// <summary>
                /// Bridges a Java saveProperties call to the managed virtual method without taking
                /// ownership of native__this.
                /// </summary>
                private static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    var properties = Java.Lang.Object.GetObject<Code49Properties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    properties.SaveProperties();
                }

                [Register("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual void SaveProperties()
                {
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID(class_ref, "saveProperties", "()V");

                    // Uses a virtual call for the exact type and a nonvirtual call for subclasses,
                    // which prevents recursion from a base call inside an override.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod(Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveProperties", "()V"));
                }
            }

            [Register("com/rensanor/CortexDecoderLibrary$Symbologies$Code93Properties", DoNotGenerateAcw = true)]
            public partial class Code93Properties : Java.Lang.Object
            {
                /// <summary>
                /// Code93 settings: cached IDs for the enabled and minimumLength fields, plus the
                /// class, constructor and saveProperties handles, all filled on first use.
                /// </summary>
                private static IntPtr enabled_jfieldId;
                private static IntPtr minimumLength_jfieldId;
                internal static IntPtr java_class_handle;
                private static IntPtr id_ctor;
                private static Delegate cb_saveProperties;
                private static IntPtr id_saveProperties;

                /// <summary>
                /// Boolean field with "Z" signature, accessed directly on the Java object.
                /// </summary>
                [Register("enabled")]
                public bool Enabled
                {
                    get
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        return JNIEnv.GetBooleanField(Handle, enabled_jfieldId);
                    }
                    set
                    {
                        if (enabled_jfieldId == IntPtr.Zero)
                            enabled_jfieldId = JNIEnv.GetFieldID(class_ref, "enabled", "Z");
                        JNIEnv.SetField(Handle, enabled_jfieldId, value);
                    }
                }

                /// <summary>
                /// Integer field with "I" signature, written as given with no range check here.
                /// </summary>
                [Register("minimumLength")]
                public int MinimumLength
                {
                    get
                    {
                        if (minimumLength_jfieldId == IntPtr.Zero)
                            minimumLength_jfieldId = JNIEnv.GetFieldID(class_ref, "minimumLength", "I");
                        return JNIEnv.GetIntField(Handle, minimumLength_jfieldId);
                    }
                    set
                    {
                        if (minimumLength_jfieldId == IntPtr.Zero)
                            minimumLength_jfieldId = JNIEnv.GetFieldID(class_ref, "minimumLength", "I");
                        JNIEnv.SetField(Handle, minimumLength_jfieldId, value);
                    }
                }

                /// <summary>
                /// Class lookup by binary name, kept in java_class_handle.
                /// </summary>
                internal static IntPtr class_ref => JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary$Symbologies$Code93Properties", ref java_class_handle);

                protected override IntPtr ThresholdClass => class_ref;

                protected override Type ThresholdType => typeof(Code93Properties);

                /// <summary>
                /// Wraps an existing Java reference; the transfer flag decides ownership.
                /// </summary>
                protected Code93Properties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                /// <summary>
                /// Creates the Java object with the same early return and subclass handling as the
                /// other wrappers.
                /// </summary>
                [Register(".ctor", "()V", "")]
                public Code93Properties() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    if (Handle != IntPtr.Zero)
                        return;

                    if (GetType() != typeof(Code93Properties))
                    {
                        SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                        return;
                    }

                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");

                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
                }

                /// <summary>
                /// Connector for overrides of saveProperties; the delegate is built once.
                /// </summary>
                private static Delegate GetSavePropertiesHandler()
                {
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SaveProperties));
                    return cb_saveProperties;
                }

                /// <summary>
                /// Called from Java; wraps the caller's reference without owning it and runs the
                /// virtual SaveProperties.
                /// </summary>
                private static void n_SaveProperties(IntPtr jnienv, IntPtr native__this)
                {
                    var properties = Java.Lang.Object.GetObject<Code93Properties>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    properties.SaveProperties();
                }
            }
        }
    }
}
