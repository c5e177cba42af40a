/*
 * Exposes a Java class to C# through JNI, so managed code can call its instance and static methods
 * and Java can call back into managed subclasses. Each instance member resolves a JNI method ID
 * once into a static id_ field, using the class reference from class_ref. It then calls that
 * method virtually, or nonvirtually on ThresholdClass when the object is a managed subclass.
 * Instance members whose Register attribute names a handler also have a cb_ delegate and an n_
 * method. When Java invokes such a method, the n_ method finds the managed wrapper for the Java
 * object, runs the C# member and converts the result back to a JNI value. Static members skip the
 * dispatch check and call through class_ref directly.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Com.Rensanor
{
    [Android.Runtime.RegisterAttribute("com/rensanor/CortexDecoderLibrary", DoNotGenerateAcw = true)]
    public partial class CortexDecoderLibrary : Java.Lang.Object
    {

        /// <summary>
        /// Holds the JNI class reference once FindClass has filled it and starts as IntPtr.Zero.
        /// The new modifier hides an inherited member of the same name, so this class keeps its own
        /// cache.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            get
            {
                // Passing java_class_handle by ref lets FindClass look the class up on the first
                // read and return the stored handle afterwards. Every GetMethodID and
                // GetStaticMethodID below goes through this property, so the class lookup is paid
                // only once.
                return JNIEnv.FindClass("com/rensanor/CortexDecoderLibrary", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java class used as the target of every nonvirtual call in this class. The base
        /// Java.Lang.Object pairs it with ThresholdType to tell this binding apart from managed
        /// subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in every instance member. Equality means the object is exactly
        /// this binding type and not a managed subclass, so a plain virtual JNI call cannot loop
        /// back into managed code.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get { return typeof(CortexDecoderLibrary); }
        }

        /// <summary>
        /// Wraps an existing Java instance. transfer decides whether this wrapper takes over the
        /// given reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
        /// </summary>
        protected CortexDecoderLibrary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The callback delegate and the method ID both start as null or IntPtr.Zero and are filled
        /// on first use. The same cb_/id_ pair appears for each overridable member below.
        /// </summary>
        static Delegate cb_getCameraPreview;
        static IntPtr id_getCameraPreview;
        /// <summary>
        /// Found by name through the third argument of the Register attribute on the CameraPreview
        /// getter. It creates the wrapped delegate only once, so later Java calls to an overriding
        /// getter reuse it to reach n_GetCameraPreview.
        /// </summary>
        private static Delegate GetGetCameraPreviewHandler()
        {
            if (cb_getCameraPreview == null)
                cb_getCameraPreview = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetCameraPreview));
            return cb_getCameraPreview;
        }

        /// <summary>
        /// Entry point from Java. native__this is wrapped with DoNotTransfer because that reference
        /// belongs to the Java caller. The managed CameraPreview result is then turned into a local
        /// JNI handle, which Java receives as the return value.
        /// </summary>
        private static IntPtr n_GetCameraPreview(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).CameraPreview);
        }

        public virtual unsafe Android.Views.View CameraPreview
        {
            [Android.Runtime.RegisterAttribute("getCameraPreview", "()Landroid/view/View;", "GetGetCameraPreviewHandler")]
            get
            {
                // The method ID is resolved against class_ref only on the first read. The
                // signature string must match the Java method exactly, or GetMethodID finds no
                // method.
                if (id_getCameraPreview == IntPtr.Zero)
                {
                    id_getCameraPreview = JNIEnv.GetMethodID(class_ref, "getCameraPreview", "()Landroid/view/View;");
                }
                // A managed subclass may override this getter, and Java would route a virtual call
                // on it back through n_GetCameraPreview into that same override. The else branch
                // therefore calls the ThresholdClass implementation nonvirtually to avoid endless
                // recursion.
                if (GetType() == ThresholdType)
                {
                    // TransferLocalRef gives GetObject the local reference returned by Java, which
                    // releases it after wrapping it as a View. A null Java result comes back as
                    // null.
                    return Java.Lang.Object.GetObject<Android.Views.View>(JNIEnv.CallObjectMethod(Handle, id_getCameraPreview), JniHandleOwnership.TransferLocalRef);
                }
                else
                {
                    // This branch looks the method ID up on every call against ThresholdClass
                    // instead of reading the cached id_getCameraPreview.
                    return Java.Lang.Object.GetObject<Android.Views.View>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getCameraPreview", "()Landroid/view/View;")), JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        static Delegate cb_getDecodeVal;
        static IntPtr id_getDecodeVal;
        private static Delegate GetGetDecodeValHandler()
        {
            if (cb_getDecodeVal == null)
                cb_getDecodeVal = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetDecodeVal));
            return cb_getDecodeVal;
        }

        /// <summary>
        /// Same route as n_GetCameraPreview, but an int needs no handle conversion on the way back
        /// to Java.
        /// </summary>
        private static int n_GetDecodeVal(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DecodeVal;
        }

        /// <summary>
        /// Follows the same dispatch rule as CameraPreview. The Java int maps directly to a C# int,
        /// so there is no wrapper to build and no reference to release.
        /// </summary>
        public virtual unsafe int DecodeVal
        {
            [Android.Runtime.RegisterAttribute("getDecodeVal", "()I", "GetGetDecodeValHandler")]
            get
            {
                if (id_getDecodeVal == IntPtr.Zero)
                {
                    id_getDecodeVal = JNIEnv.GetMethodID(class_ref, "getDecodeVal", "()I");
                }
                // An exact-type instance calls the Java method virtually. A managed subclass calls
                // the ThresholdClass version nonvirtually, so an override cannot recurse into
                // itself.
                if (GetType() == ThresholdType)
                {
                    return JNIEnv.CallIntMethod(Handle, id_getDecodeVal);
                }
                else
                {
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDecodeVal", "()I"));
                }
            }
        }

        static Delegate cb_getDisplayOrientationWrtCamera;
        static IntPtr id_getDisplayOrientationWrtCamera;
        private static Delegate GetGetDisplayOrientationWrtCameraHandler()
        {
            if (cb_getDisplayOrientationWrtCamera == null)
                cb_getDisplayOrientationWrtCamera = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetDisplayOrientationWrtCamera));
            return cb_getDisplayOrientationWrtCamera;
        }

        private static int n_GetDisplayOrientationWrtCamera(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisplayOrientationWrtCamera;
        }

        public virtual unsafe int DisplayOrientationWrtCamera
        {
            [Android.Runtime.RegisterAttribute("getDisplayOrientationWrtCamera", "()I", "GetGetDisplayOrientationWrtCameraHandler")]
            get
            {
                if (id_getDisplayOrientationWrtCamera == IntPtr.Zero)
                {
                    id_getDisplayOrientationWrtCamera = JNIEnv.GetMethodID(class_ref, "getDisplayOrientationWrtCamera", "()I");
                }
                if (GetType() == ThresholdType)
                {
                    return JNIEnv.CallIntMethod(Handle, id_getDisplayOrientationWrtCamera);
                }
                else
                {
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDisplayOrientationWrtCamera", "()I"));
                }
            }
        }

        static Delegate cb_hasTorch;
        static IntPtr id_hasTorch;
        private static Delegate GetHasTorchHandler()
        {
            if (cb_hasTorch == null)
                cb_hasTorch = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_HasTorch));
            return cb_hasTorch;
        }

        /// <summary>
        /// A Java boolean crosses JNI as a jboolean, and the handler delegate declares it as bool
        /// for the return to Java.
        /// </summary>
        private static bool n_HasTorch(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).HasTorch;
        }

        /// <summary>
        /// The ()Z signature selects CallBooleanMethod, and the result maps straight to a C# bool.
        /// </summary>
        public virtual unsafe bool HasTorch
        {
            [Android.Runtime.RegisterAttribute("hasTorch", "()Z", "GetHasTorchHandler")]
            get
            {
                if (id_hasTorch == IntPtr.Zero)
                {
                    id_hasTorch = JNIEnv.GetMethodID(class_ref, "hasTorch", "()Z");
                }
                if (GetType() == ThresholdType)
                {
                    return JNIEnv.CallBooleanMethod(Handle, id_hasTorch);
                }
                else
                {
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "hasTorch", "()Z"));
                }
            }
        }

        static Delegate cb_getSdkVersion;
        static IntPtr id_getSdkVersion;
        private static Delegate GetGetSdkVersionHandler()
        {
            if (cb_getSdkVersion == null)
                cb_getSdkVersion = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetSdkVersion));
            return cb_getSdkVersion;
        }

        /// <summary>
        /// A string result goes back to Java as a new java.lang.String local reference made by
        /// NewString, not through ToLocalJniHandle as object results are.
        /// </summary>
        private static IntPtr n_GetSdkVersion(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SdkVersion);
        }

        public virtual unsafe string SdkVersion
        {
            [Android.Runtime.RegisterAttribute("getSdkVersion", "()Ljava/lang/String;", "GetGetSdkVersionHandler")]
            get
            {
                if (id_getSdkVersion == IntPtr.Zero)
                {
                    id_getSdkVersion = JNIEnv.GetMethodID(class_ref, "getSdkVersion", "()Ljava/lang/String;");
                }
                if (GetType() == ThresholdType)
                {
                    // GetString copies the Java string into a C# string and, because of
                    // TransferLocalRef, frees the local reference. A null Java string gives a null
                    // C# string.
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getSdkVersion), JniHandleOwnership.TransferLocalRef);
                }
                else
                {
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSdkVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        static Delegate cb_getSizeForROI;
        static IntPtr id_getSizeForROI;
        private static Delegate GetGetSizeForROIHandler()
        {
            if (cb_getSizeForROI == null)
                cb_getSizeForROI = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetSizeForROI));
            return cb_getSizeForROI;
        }

        /// <summary>
        /// Returns the managed Size result to Java as a local handle to its underlying Java object.
        /// </summary>
        private static IntPtr n_GetSizeForROI(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SizeForROI);
        }

        /// <summary>
        /// Returns the nested Size wrapper. The signature names it
        /// com/rensanor/CortexDecoderLibrary$Size, where $ separates the inner class from its outer
        /// class.
        /// </summary>
        public virtual unsafe Com.Rensanor.CortexDecoderLibrary.Size SizeForROI
        {
            [Android.Runtime.RegisterAttribute("getSizeForROI", "()Lcom/rensanor/CortexDecoderLibrary$Size;", "GetGetSizeForROIHandler")]
            get
            {
                if (id_getSizeForROI == IntPtr.Zero)
                {
                    id_getSizeForROI = JNIEnv.GetMethodID(class_ref, "getSizeForROI", "()Lcom/rensanor/CortexDecoderLibrary$Size;");
                }
                if (GetType() == ThresholdType)
                {
                    // Each read asks Java again and wraps the returned object with
                    // TransferLocalRef, so callers should not assume two reads give the same
                    // wrapper.
                    return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Size>(JNIEnv.CallObjectMethod(Handle, id_getSizeForROI), JniHandleOwnership.TransferLocalRef);
                }
                else
                {
                    return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Size>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSizeForROI", "()Lcom/rensanor/CortexDecoderLibrary$Size;")), JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        /// <summary>
        /// Static members have an empty handler name and no cb_ or n_ pair, so Java never routes
        /// them into managed code. They also need no dispatch check, because there is no instance
        /// to subclass.
        /// </summary>
        static IntPtr id_CRD_DecodeMulti_I;
        [Android.Runtime.RegisterAttribute("CRD_DecodeMulti", "(I)I", "")]
        public static unsafe int CRD_DecodeMulti(int p0)
        {
            if (id_CRD_DecodeMulti_I == IntPtr.Zero)
                id_CRD_DecodeMulti_I = JNIEnv.GetStaticMethodID(class_ref, "CRD_DecodeMulti", "(I)I");
            // Arguments go into a stack-allocated JValue array in signature order. The array lives
            // only for the length of this call, which is all JNI needs.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            int __ret = JNIEnv.CallStaticIntMethod(class_ref, id_CRD_DecodeMulti_I, __args);
            return __ret;
        }

        static IntPtr id_CRD_GetMulti_II;
        [Android.Runtime.RegisterAttribute("CRD_GetMulti", "(II)I", "")]
        public static unsafe int CRD_GetMulti(int p0, int p1)
        {
            if (id_CRD_GetMulti_II == IntPtr.Zero)
                id_CRD_GetMulti_II = JNIEnv.GetStaticMethodID(class_ref, "CRD_GetMulti", "(II)I");
            // The order of the array slots decides which Java parameter each value fills: p0 takes
            // slot 0 and p1 takes slot 1, matching (II)I.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            int __ret = JNIEnv.CallStaticIntMethod(class_ref, id_CRD_GetMulti_II, __args);
            return __ret;
        }

        static IntPtr id_CRD_GetMulti2_III;
        [Android.Runtime.RegisterAttribute("CRD_GetMulti2", "(III)[B", "")]
        public static unsafe byte[] CRD_GetMulti2(int p0, int p1, int p2)
        {
            if (id_CRD_GetMulti2_III == IntPtr.Zero)
                id_CRD_GetMulti2_III = JNIEnv.GetStaticMethodID(class_ref, "CRD_GetMulti2", "(III)[B");
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);
            // The (III)[B signature returns a Java byte array. GetArray copies it into a new C#
            // byte[], typeof(byte) selects the element type, and TransferLocalRef frees the Java
            // reference afterwards.
            byte[] __ret = (byte[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_CRD_GetMulti2_III, __args), JniHandleOwnership.TransferLocalRef, typeof(byte));
            return __ret;
        }

        static IntPtr id_CRD_InitMulti_I;
        [Android.Runtime.RegisterAttribute("CRD_InitMulti", "(I)I", "")]
        public static unsafe int CRD_InitMulti(int p0)
        {
            // Uses the same lazy static lookup as the other static members. The single int
            // argument passes through unchanged, and the int result is returned as Java gave it.
            if (id_CRD_InitMulti_I == IntPtr.Zero)
                id_CRD_InitMulti_I = JNIEnv.GetStaticMethodID(class_ref, "CRD_InitMulti", "(I)I");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            int __ret = JNIEnv.CallStaticIntMethod(class_ref, id_CRD_InitMulti_I, __args);
            return __ret;
        }

        static Delegate cb_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>)n_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_);
            return cb_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Both Java strings are copied into C# strings with DoNotTransfer, because the argument
        /// references belong to the Java caller and must not be deleted here.
        /// </summary>
        static int n_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            return __this.SetLicenseKeyString(p0, p1);
        }
#pragma warning restore 0169

        static IntPtr id_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_;
        [Android.Runtime.RegisterAttribute("SetLicenseKeyString", "(Ljava/lang/String;Ljava/lang/String;)I", "GetSetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe int SetLicenseKeyString(string p0, string p1)
        {
            // The method ID is cached on first use, exactly as for the getters.
            if (id_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "SetLicenseKeyString", "(Ljava/lang/String;Ljava/lang/String;)I");
            // NewString creates two local references that nothing else releases while control
            // stays in managed code. The finally block deletes both, even when the Java call
            // throws, so repeated calls do not pile up local references.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                // The JValue slots hold the JNI string handles, not the C# strings. The handles
                // must therefore stay alive until the call returns, which is why the delete comes
                // only in finally.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(native_p0);
                __args[1] = new JValue(native_p1);
                int __ret;
                // Uses the same exact-type test as the getters. The nonvirtual branch passes the
                // same argument array to the ThresholdClass method.
                if (GetType() == ThresholdType)
                    __ret = JNIEnv.CallIntMethod(Handle, id_SetLicenseKeyString_Ljava_lang_String_Ljava_lang_String_, __args);
                else
                    __ret = JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "SetLicenseKeyString", "(Ljava/lang/String;Ljava/lang/String;)I"), __args);
                return __ret;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        static IntPtr id_bytesToInt_BBBB;
        [Android.Runtime.RegisterAttribute("bytesToInt", "(BBBB)I", "")]
        public static unsafe int BytesToInt(sbyte p0, sbyte p1, sbyte p2, sbyte p3)
        {
            if (id_bytesToInt_BBBB == IntPtr.Zero)
                id_bytesToInt_BBBB = JNIEnv.GetStaticMethodID(class_ref, "bytesToInt", "(BBBB)I");
            JValue* __args = stackalloc JValue[4];
            // The four values fill the slots in parameter order, so p0 reaches the first Java
            // parameter.
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);
            __args[3] = new JValue(p3);
            int __ret = JNIEnv.CallStaticIntMethod(class_ref, id_bytesToInt_BBBB, __args);
            return __ret;
        }

        static Delegate cb_captureCurrentImageInBuffer;
#pragma warning disable 0169
        static Delegate GetCaptureCurrentImageInBufferHandler()
        {
            // The Java method returns void and takes no arguments, so the delegate is an Action
            // over only the JNI environment and the this reference.
            if (cb_captureCurrentImageInBuffer == null)
                cb_captureCurrentImageInBuffer = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_CaptureCurrentImageInBuffer);
            return cb_captureCurrentImageInBuffer;
        }

        static void n_CaptureCurrentImageInBuffer(IntPtr jnienv, IntPtr native__this)
        {
            // Wraps the Java caller's object with DoNotTransfer and runs the managed override.
            // There is no result to convert back.
            Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CaptureCurrentImageInBuffer();
        }
#pragma warning restore 0169

        static IntPtr id_captureCurrentImageInBuffer;
        [Android.Runtime.RegisterAttribute("captureCurrentImageInBuffer", "()V", "GetCaptureCurrentImageInBufferHandler")]
        public virtual unsafe void CaptureCurrentImageInBuffer()
        {
            if (id_captureCurrentImageInBuffer == IntPtr.Zero)
                id_captureCurrentImageInBuffer = JNIEnv.GetMethodID(class_ref, "captureCurrentImageInBuffer", "()V");
            // A void call follows the same rule as the getters: a virtual call for the exact type,
            // and a nonvirtual call on ThresholdClass for subclasses.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_captureCurrentImageInBuffer);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "captureCurrentImageInBuffer", "()V"));
        }

        static Delegate cb_changeBeepPlayerSound_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetChangeBeepPlayerSound_Ljava_lang_String_Handler()
        {
            if (cb_changeBeepPlayerSound_Ljava_lang_String_ == null)
                cb_changeBeepPlayerSound_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_ChangeBeepPlayerSound_Ljava_lang_String_);
            return cb_changeBeepPlayerSound_Ljava_lang_String_;
        }

        static void n_ChangeBeepPlayerSound_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The single string argument is copied with DoNotTransfer, because the reference stays
            // owned by the Java caller.
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ChangeBeepPlayerSound(p0);
        }
#pragma warning restore 0169

        static IntPtr id_changeBeepPlayerSound_Ljava_lang_String_;
        [Android.Runtime.RegisterAttribute("changeBeepPlayerSound", "(Ljava/lang/String;)V", "GetChangeBeepPlayerSound_Ljava_lang_String_Handler")]
        public virtual unsafe void ChangeBeepPlayerSound(string p0)
        {
            if (id_changeBeepPlayerSound_Ljava_lang_String_ == IntPtr.Zero)
                id_changeBeepPlayerSound_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "changeBeepPlayerSound", "(Ljava/lang/String;)V");
            // Only one local string reference is created here, and the finally block deletes it
            // whether or not the Java call throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                // Both branches pass the same one-slot argument array. Only the choice of method
                // ID and dispatch kind differs.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_changeBeepPlayerSound_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "changeBeepPlayerSound", "(Ljava/lang/String;)V"), __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate cb_closeCamera;
#pragma warning disable 0169
        static Delegate GetCloseCameraHandler()
        {
            if (cb_closeCamera == null)
                cb_closeCamera = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_CloseCamera);
            return cb_closeCamera;
        }

        /// <summary>
        /// Like n_CaptureCurrentImageInBuffer, this handler only forwards the call. It has no
        /// arguments or result to convert.
        /// </summary>
        static void n_CloseCamera(IntPtr jnienv, IntPtr native__this)
        {
            Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CloseCamera();
        }
#pragma warning restore 0169

        static IntPtr id_closeCamera;
        [Android.Runtime.RegisterAttribute("closeCamera", "()V", "GetCloseCameraHandler")]
        public virtual unsafe void CloseCamera()
        {
            if (id_closeCamera == IntPtr.Zero)
                id_closeCamera = JNIEnv.GetMethodID(class_ref, "closeCamera", "()V");
            // With no arguments there is no argument array and nothing to release, only the
            // dispatch choice.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_closeCamera);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "closeCamera", "()V"));
        }

        static Delegate cb_closeSharedObject;
#pragma warning disable 0169
        static Delegate GetCloseSharedObjectHandler()
        {
            if (cb_closeSharedObject == null)
                cb_closeSharedObject = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_CloseSharedObject);
            return cb_closeSharedObject;
        }

        static void n_CloseSharedObject(IntPtr jnienv, IntPtr native__this)
        {
            // Wraps the Java this without taking ownership and calls the managed override of
            // CloseSharedObject.
            Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CloseSharedObject();
        }
#pragma warning restore 0169

        static IntPtr id_closeSharedObject;
        [Android.Runtime.RegisterAttribute("closeSharedObject", "()V", "GetCloseSharedObjectHandler")]
        public virtual unsafe void CloseSharedObject()
        {
            if (id_closeSharedObject == IntPtr.Zero)
                id_closeSharedObject = JNIEnv.GetMethodID(class_ref, "closeSharedObject", "()V");
            // The nonvirtual branch resolves the method ID against ThresholdClass each time and
            // does not use id_closeSharedObject.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_closeSharedObject);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "closeSharedObject", "()V"));
        }

        static Delegate cb_currentSizeOfDecoderVideo;
#pragma warning disable 0169
        static Delegate GetCurrentSizeOfDecoderVideoHandler()
        {
            if (cb_currentSizeOfDecoderVideo == null)
                cb_currentSizeOfDecoderVideo = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_CurrentSizeOfDecoderVideo);
            return cb_currentSizeOfDecoderVideo;
        }

        static IntPtr n_CurrentSizeOfDecoderVideo(IntPtr jnienv, IntPtr native__this)
        {
            // Returns the managed Size result to Java as a local handle, the same way
            // n_GetSizeForROI does.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).CurrentSizeOfDecoderVideo());
        }
#pragma warning restore 0169

        static IntPtr id_currentSizeOfDecoderVideo;
        [Android.Runtime.RegisterAttribute("currentSizeOfDecoderVideo", "()Lcom/rensanor/CortexDecoderLibrary$Size;", "GetCurrentSizeOfDecoderVideoHandler")]
        public virtual unsafe Com.Rensanor.CortexDecoderLibrary.Size CurrentSizeOfDecoderVideo()
        {
            if (id_currentSizeOfDecoderVideo == IntPtr.Zero)
                id_currentSizeOfDecoderVideo = JNIEnv.GetMethodID(class_ref, "currentSizeOfDecoderVideo", "()Lcom/rensanor/CortexDecoderLibrary$Size;");
            // Wraps the returned Java Size with TransferLocalRef, so the local reference is
            // released once the wrapper exists. A null result gives null.
            if (GetType() == ThresholdType)
                return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Size>(JNIEnv.CallObjectMethod(Handle, id_currentSizeOfDecoderVideo), JniHandleOwnership.TransferLocalRef);
            else
                return Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.Size>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "currentSizeOfDecoderVideo", "()Lcom/rensanor/CortexDecoderLibrary$Size;")), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_decoderTimeLimitInMilliseconds_I;
#pragma warning disable 0169
        /// <summary>
        /// The Java method takes an int, so the delegate adds an int parameter after the JNI
        /// environment and the this reference. The int passes through without conversion.
        /// </summary>
        static Delegate GetDecoderTimeLimitInMilliseconds_IHandler()
        {
            if (cb_decoderTimeLimitInMilliseconds_I == null)
                cb_decoderTimeLimitInMilliseconds_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_DecoderTimeLimitInMilliseconds_I);
            return cb_decoderTimeLimitInMilliseconds_I;
        }
#pragma warning restore 0169

        static IntPtr id_decoderTimeLimitInMilliseconds_I;
        static Delegate cb_decoderVersion;
        static IntPtr id_decoderVersion;
        static Delegate cb_decoderVersionLevel;
        static IntPtr id_decoderVersionLevel;
        static Delegate cb_enableBeepPlayer_Z;
        static IntPtr id_enableBeepPlayer_Z;
        static Delegate cb_enablePicklistMode_Z;
        static IntPtr id_enablePicklistMode_Z;
        static Delegate cb_enableScannedImageCapture_Z;
        static IntPtr id_enableScannedImageCapture_Z;
        static Delegate cb_enableVibrateOnScan_Z;
        static IntPtr id_enableVibrateOnScan_Z;
        static Delegate cb_ensureRegionOfInterest_Z;
        static IntPtr id_ensureRegionOfInterest_Z;
        static Delegate cb_getSupportedCameraTypes;
        static IntPtr id_getSupportedCameraTypes;
        static Delegate cb_getSupportedFocusModes;
        static IntPtr id_getSupportedFocusModes;
        static IntPtr id_imageSavedNotifcation_Ljava_lang_String_;
        static Delegate cb_libraryVersion;
        static IntPtr id_libraryVersion;
        static Delegate cb_lowContrastDecodingEnabled_Z;
        static IntPtr id_lowContrastDecodingEnabled_Z;
        static Delegate cb_playBeepSound;
        static IntPtr id_playBeepSound;
        static Delegate cb_regionOfInterestHeight_I;
        static IntPtr id_regionOfInterestHeight_I;
        static Delegate cb_regionOfInterestLeft_I;
        static IntPtr id_regionOfInterestLeft_I;
        static Delegate cb_regionOfInterestTop_I;
        static IntPtr id_regionOfInterestTop_I;
        static Delegate cb_regionOfInterestWidth_I;
        static IntPtr id_regionOfInterestWidth_I;
        static Delegate cb_setAutoFocusAndInterval_ZI;
        static IntPtr id_setAutoFocusAndInterval_ZI;
        static Delegate cb_setBarcodeBufferSize_I;
        static IntPtr id_setBarcodeBufferSize_I;
        static Delegate cb_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_;
        static IntPtr id_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_;
        static Delegate cb_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_;
        static IntPtr id_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_;
        static Delegate cb_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_;
        static IntPtr id_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_;
        static Delegate cb_setDecoderToleranceLevel_I;
        static IntPtr id_setDecoderToleranceLevel_I;
        static Delegate cb_setEncodingCharsetName_Ljava_lang_String_;
        static IntPtr id_setEncodingCharsetName_Ljava_lang_String_;
        static Delegate cb_setExactlyNBarcodes_Z;
        static IntPtr id_setExactlyNBarcodes_Z;
        static Delegate cb_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_;
        static IntPtr id_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_;
        static Delegate cb_setNumberOfBarcodesToDecode_I;
        static IntPtr id_setNumberOfBarcodesToDecode_I;
        static Delegate cb_setTorch_Z;
        static IntPtr id_setTorch_Z;
        static IntPtr id_sharedObject_Landroid_content_Context_;
        static Delegate cb_startCameraPreview;
        static IntPtr id_startCameraPreview;
        static Delegate cb_startDecoding;
        static IntPtr id_startDecoding;
        static Delegate cb_stopCameraPreview;
        static IntPtr id_stopCameraPreview;
        static Delegate cb_stopDecoding;
        static IntPtr id_stopDecoding;
        static IntPtr id_stringFromSymbologyType_Lcom_rensanor_CortexDecoderLibrary_SymbologyType_;
    }
}
