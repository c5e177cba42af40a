/*
 * Binds a Java object that holds a boolean enabled flag and four int fields (minimumBars,
 * maximumBars, minimumValue and maximumValue), along with saveProperties and four int setter
 * methods. Each property reads or writes the Java field directly, through a JNI field ID looked up
 * on first use and cached in a static. Each Set method instead calls the matching Java method, so
 * any logic in that Java method runs only through the Set methods, not through the property
 * setters. Every bound Java method also has an n_ callback and a Get…Handler so that Java can call
 * into a managed override.
 */
using Android.Runtime;
using System;

namespace Com.Rensanor {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
    public partial class CortexDecoderLibrary : global::Java.Lang.Object {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies']"
        public partial class Symbologies : global::Java.Lang.Object {

            // Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']"
            [global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$Symbologies$PharmacodeProperties", DoNotGenerateAcw=true)]
            public partial class PharmacodeProperties : global::Java.Lang.Object {

                /// <summary>
                /// Static JNI field IDs, one per Java field, shared by all instances. Zero means
                /// the ID has not been looked up yet, and the first getter or setter to run fills
                /// it in.
                /// </summary>
                static IntPtr enabled_jfieldId;

                static IntPtr maximumBars_jfieldId;

                static IntPtr maximumValue_jfieldId;

                static IntPtr minimumBars_jfieldId;

                static IntPtr minimumValue_jfieldId;

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/field[@name='enabled']"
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

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/field[@name='maximumBars']"
                [Register ("maximumBars")]
                public int MaximumBars {
                    // "I" is the JNI signature for a 32-bit Java int, which matches C# int, so
                    // values pass through unchanged.
                    get {
                        if (maximumBars_jfieldId == IntPtr.Zero)
                            maximumBars_jfieldId = JNIEnv.GetFieldID (class_ref, "maximumBars", "I");
                        return JNIEnv.GetIntField (Handle, maximumBars_jfieldId);
                    }
                    // Writes the Java field directly. No range check is made here, and
                    // setMaximumBars is not called.
                    set {
                        if (maximumBars_jfieldId == IntPtr.Zero)
                            maximumBars_jfieldId = JNIEnv.GetFieldID (class_ref, "maximumBars", "I");
                        JNIEnv.SetField (Handle, maximumBars_jfieldId, value);
                    }
                }

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/field[@name='maximumValue']"
                [Register ("maximumValue")]
                public int MaximumValue {
                    get {
                        if (maximumValue_jfieldId == IntPtr.Zero)
                            maximumValue_jfieldId = JNIEnv.GetFieldID (class_ref, "maximumValue", "I");
                        return JNIEnv.GetIntField (Handle, maximumValue_jfieldId);
                    }
                    // As with the other int properties, the value goes straight into the field and
                    // bypasses setMaximumValue.
                    set {
                        if (maximumValue_jfieldId == IntPtr.Zero)
                            maximumValue_jfieldId = JNIEnv.GetFieldID (class_ref, "maximumValue", "I");
                        JNIEnv.SetField (Handle, maximumValue_jfieldId, value);
                    }
                }

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/field[@name='minimumBars']"
                [Register ("minimumBars")]
                public int MinimumBars {
                    get {
                        if (minimumBars_jfieldId == IntPtr.Zero)
                            minimumBars_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumBars", "I");
                        return JNIEnv.GetIntField (Handle, minimumBars_jfieldId);
                    }
                    // The value is stored as given in the Java field; setMinimumBars is not
                    // involved.
                    set {
                        if (minimumBars_jfieldId == IntPtr.Zero)
                            minimumBars_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumBars", "I");
                        JNIEnv.SetField (Handle, minimumBars_jfieldId, value);
                    }
                }

                // Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/field[@name='minimumValue']"
                [Register ("minimumValue")]
                public int MinimumValue {
                    // Each read goes to the Java object, so a change made on the Java side, for
                    // example by setMinimumValue, is seen at once.
                    get {
                        if (minimumValue_jfieldId == IntPtr.Zero)
                            minimumValue_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumValue", "I");
                        return JNIEnv.GetIntField (Handle, minimumValue_jfieldId);
                    }
                    set {
                        if (minimumValue_jfieldId == IntPtr.Zero)
                            minimumValue_jfieldId = JNIEnv.GetFieldID (class_ref, "minimumValue", "I");
                        JNIEnv.SetField (Handle, minimumValue_jfieldId, value);
                    }
                }

                /// <summary>
                /// Receives the class reference from FindClass the first time class_ref is read.
                /// </summary>
                internal static IntPtr java_class_handle;

                /// <summary>
                /// Nested Java classes are named with $ in JNI. Every field and method lookup in
                /// this class starts from this reference.
                /// </summary>
                internal static IntPtr class_ref {
                    get { return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$Symbologies$PharmacodeProperties", ref java_class_handle); }
                }

                /// <summary>
                /// ThresholdClass and ThresholdType identify the bound Java class and managed type.
                /// The Set and Save methods compare GetType() with ThresholdType to choose between
                /// virtual and nonvirtual calls.
                /// </summary>
                protected override IntPtr ThresholdClass {
                    get { return class_ref; }
                }

                protected override global::System.Type ThresholdType {
                    get { return typeof (PharmacodeProperties); }
                }

                /// <summary>
                /// Called when an existing Java object is wrapped. transfer controls ownership of
                /// javaReference.
                /// </summary>
                protected PharmacodeProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

                static IntPtr id_ctor;
                // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/constructor[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties' and count(parameter)=0]"
                [Register (".ctor", "()V", "")]
                public unsafe PharmacodeProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // A peer already set by the base constructor means the Java object exists, so
                    // nothing more is created.
                    if (Handle != IntPtr.Zero)
                        return;

                    try {
                        // A managed subclass is backed by a Java object of the class registered
                        // for its runtime type, so Java can reach overrides of SaveProperties or
                        // the Set methods.
                        if (GetType () != typeof (PharmacodeProperties)) {
                            SetHandle (
                                    JNIEnv.StartCreateInstance (GetType (), "()V"),
                                    JniHandleOwnership.TransferLocalRef);
                            JNIEnv.FinishCreateInstance (Handle, "()V");
                            return;
                        }

                        // For PharmacodeProperties itself, the no-argument constructor ID is
                        // cached and the object is allocated. SetHandle then takes the local
                        // reference, and only after that does FinishCreateInstance run the
                        // constructor, so the wrapper already owns the peer if the constructor
                        // calls back.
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
                /// Connector named in the Register attribute of SaveProperties. It builds the
                /// JNI-callable delegate once and keeps it in cb_saveProperties.
                /// </summary>
                static Delegate GetSavePropertiesHandler ()
                {
                    if (cb_saveProperties == null)
                        cb_saveProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveProperties);
                    return cb_saveProperties;
                }

                /// <summary>
                /// Entry point from Java to managed code. The Java this is mapped to its wrapper
                /// with DoNotTransfer, since the reference belongs to the JNI call, and the virtual
                /// SaveProperties is called so that an override runs.
                /// </summary>
                static void n_SaveProperties (IntPtr jnienv, IntPtr native__this)
                {
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    __this.SaveProperties ();
                }
#pragma warning restore 0169

                static IntPtr id_saveProperties;
                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/method[@name='saveProperties' and count(parameter)=0]"
                [Register ("saveProperties", "()V", "GetSavePropertiesHandler")]
                public virtual unsafe void SaveProperties ()
                {
                    if (id_saveProperties == IntPtr.Zero)
                        id_saveProperties = JNIEnv.GetMethodID (class_ref, "saveProperties", "()V");
                    // The exact type makes a virtual JNI call. A subclass makes a nonvirtual call
                    // to the Java implementation, so base.SaveProperties called from an override
                    // does not come back to the override.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_saveProperties);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveProperties", "()V"));
                }

                static Delegate cb_setMaximumBars_I;
#pragma warning disable 0169
                /// <summary>
                /// Delegate for Java calls to setMaximumBars(int), created on the first request.
                /// The Action signature carries the JNI environment, the Java this and the int
                /// argument.
                /// </summary>
                static Delegate GetSetMaximumBars_IHandler ()
                {
                    if (cb_setMaximumBars_I == null)
                        cb_setMaximumBars_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaximumBars_I);
                    return cb_setMaximumBars_I;
                }

                /// <summary>
                /// p0 arrives as a plain int and is passed unchanged to the virtual SetMaximumBars.
                /// </summary>
                static void n_SetMaximumBars_I (IntPtr jnienv, IntPtr native__this, int p0)
                {
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    __this.SetMaximumBars (p0);
                }
#pragma warning restore 0169

                static IntPtr id_setMaximumBars_I;
                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/method[@name='setMaximumBars' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMaximumBars", "(I)V", "GetSetMaximumBars_IHandler")]
                public virtual unsafe void SetMaximumBars (int p0)
                {
                    // Method ID for setMaximumBars with the signature (I)V, meaning one int
                    // parameter and no return value. It is cached after the first call.
                    if (id_setMaximumBars_I == IntPtr.Zero)
                        id_setMaximumBars_I = JNIEnv.GetMethodID (class_ref, "setMaximumBars", "(I)V");
                    // The single argument goes into a one-element JValue array on the stack. It
                    // lives only for this call, which is all JNI needs.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (p0);
                    // Follows the same dispatch rule as SaveProperties: a virtual call for the
                    // exact type, and a nonvirtual call to the Java method for a subclass, with
                    // that ID looked up on every call.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setMaximumBars_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaximumBars", "(I)V"), __args);
                }

                static Delegate cb_setMaximumValue_I;
#pragma warning disable 0169
                /// <summary>
                /// Built once and cached in cb_setMaximumValue_I so that Java's setMaximumValue can
                /// be routed to a managed override.
                /// </summary>
                static Delegate GetSetMaximumValue_IHandler ()
                {
                    if (cb_setMaximumValue_I == null)
                        cb_setMaximumValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaximumValue_I);
                    return cb_setMaximumValue_I;
                }

                /// <summary>
                /// Finds the wrapper for the Java this without taking ownership, then calls
                /// SetMaximumValue with the Java int.
                /// </summary>
                static void n_SetMaximumValue_I (IntPtr jnienv, IntPtr native__this, int p0)
                {
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    __this.SetMaximumValue (p0);
                }
#pragma warning restore 0169

                static IntPtr id_setMaximumValue_I;
                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/method[@name='setMaximumValue' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMaximumValue", "(I)V", "GetSetMaximumValue_IHandler")]
                public virtual unsafe void SetMaximumValue (int p0)
                {
                    if (id_setMaximumValue_I == IntPtr.Zero)
                        id_setMaximumValue_I = JNIEnv.GetMethodID (class_ref, "setMaximumValue", "(I)V");
                    // For example, SetMaximumValue(500) stores 500 in __args[0], and Java's
                    // setMaximumValue receives 500.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (p0);
                    // Only the exact type uses the cached ID. A subclass calls the Java
                    // setMaximumValue nonvirtually, so an override that calls base ends in Java.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setMaximumValue_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaximumValue", "(I)V"), __args);
                }

                static Delegate cb_setMinimumBars_I;
#pragma warning disable 0169
                /// <summary>
                /// Creates the delegate for Java calls to setMinimumBars on first request and
                /// returns the same instance afterwards.
                /// </summary>
                static Delegate GetSetMinimumBars_IHandler ()
                {
                    if (cb_setMinimumBars_I == null)
                        cb_setMinimumBars_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinimumBars_I);
                    return cb_setMinimumBars_I;
                }

                /// <summary>
                /// Routes a Java call of setMinimumBars to the virtual managed SetMinimumBars.
                /// </summary>
                static void n_SetMinimumBars_I (IntPtr jnienv, IntPtr native__this, int p0)
                {
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    __this.SetMinimumBars (p0);
                }
#pragma warning restore 0169

                static IntPtr id_setMinimumBars_I;
                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/method[@name='setMinimumBars' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMinimumBars", "(I)V", "GetSetMinimumBars_IHandler")]
                public virtual unsafe void SetMinimumBars (int p0)
                {
                    // The ID is cached on the first call, and the int goes through a one-element
                    // stack JValue array, as in the other setters.
                    if (id_setMinimumBars_I == IntPtr.Zero)
                        id_setMinimumBars_I = JNIEnv.GetMethodID (class_ref, "setMinimumBars", "(I)V");
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (p0);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setMinimumBars_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinimumBars", "(I)V"), __args);
                }

                static Delegate cb_setMinimumValue_I;
#pragma warning disable 0169
                /// <summary>
                /// Cached delegate for setMinimumValue callbacks from Java.
                /// </summary>
                static Delegate GetSetMinimumValue_IHandler ()
                {
                    if (cb_setMinimumValue_I == null)
                        cb_setMinimumValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinimumValue_I);
                    return cb_setMinimumValue_I;
                }

                /// <summary>
                /// The JNI environment pointer is used only for the wrapper lookup, and p0 goes
                /// straight to SetMinimumValue.
                /// </summary>
                static void n_SetMinimumValue_I (IntPtr jnienv, IntPtr native__this, int p0)
                {
                    global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Symbologies.PharmacodeProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                    __this.SetMinimumValue (p0);
                }
#pragma warning restore 0169

                static IntPtr id_setMinimumValue_I;
                // Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.Symbologies.PharmacodeProperties']/method[@name='setMinimumValue' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMinimumValue", "(I)V", "GetSetMinimumValue_IHandler")]
                public virtual unsafe void SetMinimumValue (int p0)
                {
                    // Looks up setMinimumValue once. The argument is wrapped as a JValue because
                    // the JNI call takes an argument array.
                    if (id_setMinimumValue_I == IntPtr.Zero)
                        id_setMinimumValue_I = JNIEnv.GetMethodID (class_ref, "setMinimumValue", "(I)V");
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (p0);
                    // The exact type makes a virtual JNI call. For a subclass, the Java
                    // setMinimumValue is called nonvirtually, with an ID looked up each time.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setMinimumValue_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinimumValue", "(I)V"), __args);
                }

            }
        }

    }
}
