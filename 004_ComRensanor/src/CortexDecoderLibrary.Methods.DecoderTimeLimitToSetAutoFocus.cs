/*
 * Binds a set of Java methods on a barcode decoder library class to C# methods through JNI. These
 * include setters for an int, a bool or two values, version-string getters, array getters that
 * return camera-type and focus-mode wrappers, a beep call, and one static notification. Each
 * instance method looks up its Java method ID once and stores it in a static id_ field. It packs
 * its arguments into a stack buffer of JValues and then makes either a virtual or a nonvirtual JNI
 * call. Each n_ method is a static callback that Java invokes, and the matching Get…Handler builds
 * that callback's delegate lazily and caches it.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='decoderTimeLimitInMilliseconds' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("decoderTimeLimitInMilliseconds", "(I)V", "GetDecoderTimeLimitInMilliseconds_IHandler")]
		public unsafe virtual void DecoderTimeLimitInMilliseconds (int p0)
		{
			// The method ID is looked up only on the first call and kept in a static field; later
			// calls reuse it. The "(I)V" signature means one Java int argument and a void return,
			// and it must match the Java method exactly or the lookup fails.
			if (id_decoderTimeLimitInMilliseconds_I == IntPtr.Zero)
				id_decoderTimeLimitInMilliseconds_I = JNIEnv.GetMethodID (class_ref, "decoderTimeLimitInMilliseconds", "(I)V");
			// The argument buffer lives on the stack, so it needs no heap allocation. It stays
			// valid only until this method returns, which is long enough because the JNI call
			// below is synchronous.
			JValue* __args = stackalloc JValue [1];
			// The int is stored as a JNI int value in slot 0, which lines up with the single
			// parameter in "(I)V".
			__args [0] = new JValue (p0);
			// When the runtime type is exactly ThresholdType, a normal virtual JNI call is made so
			// that Java dispatch picks the implementation. For a managed subclass, the call is
			// made nonvirtually against ThresholdClass so that the Java implementation of that
			// class runs directly. On that branch the method ID is looked up again on every call
			// instead of being taken from the cached field.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_decoderTimeLimitInMilliseconds_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decoderTimeLimitInMilliseconds", "(I)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Java calls this static method through the registered handler delegate. It turns the raw
		/// JNI environment and object pointers back into a managed call, so a C# override of
		/// DecoderTimeLimitInMilliseconds runs when Java invokes the method.
		/// </summary>
		static void n_DecoderTimeLimitInMilliseconds_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer leaves the incoming JNI reference owned by the caller, so the managed
			// wrapper does not release it. The null-forgiving operator assumes a managed peer
			// exists for the handle.
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This is a virtual call, so a subclass override is what runs here, and the int from
			// Java is passed through unchanged.
			__this.DecoderTimeLimitInMilliseconds (p0);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// The name of this method appears as the third argument of the Register attribute on
		/// DecoderVersion. The delegate is created once and kept in cb_decoderVersion, so later
		/// registrations reuse the same instance. The Func shape of two pointers in and one pointer
		/// out mirrors a JNI method that takes no arguments and returns an object.
		/// </summary>
		static Delegate GetDecoderVersionHandler ()
		{
			if (cb_decoderVersion == null)
				cb_decoderVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DecoderVersion);
			return cb_decoderVersion;
		}

		/// <summary>
		/// Java invokes this callback when code on the Java side calls decoderVersion on a managed
		/// peer. It returns a JNI string reference built from the managed result.
		/// </summary>
		static IntPtr n_DecoderVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString turns the managed string into a new Java string and hands the reference
			// back to Java as the method's return value.
			return JNIEnv.NewString (__this.DecoderVersion ());
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='decoderVersion' and count(parameter)=0]"
		[global::Android.Runtime.Register ("decoderVersion", "()Ljava/lang/String;", "GetDecoderVersionHandler")]
		public virtual unsafe string? DecoderVersion ()
		{
			// The ID is cached for the "()Ljava/lang/String;" signature, which means no parameters
			// and a java.lang.String return.
			if (id_decoderVersion == IntPtr.Zero)
				id_decoderVersion = JNIEnv.GetMethodID (class_ref, "decoderVersion", "()Ljava/lang/String;");
			// GetString takes ownership of the local reference returned by the call because of
			// TransferLocalRef. It converts the Java string to a managed one and releases that
			// reference, so the caller has nothing to free.
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_decoderVersion), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decoderVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This builds and caches the delegate for the n_DecoderVersionLevel callback, following
		/// the same lazy pattern as GetDecoderVersionHandler but with its own cb_ field.
		/// </summary>
		static Delegate GetDecoderVersionLevelHandler ()
		{
			if (cb_decoderVersionLevel == null)
				cb_decoderVersionLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DecoderVersionLevel);
			return cb_decoderVersionLevel;
		}

		/// <summary>
		/// Java invokes this callback for decoderVersionLevel on a managed peer, and it wraps the
		/// managed string result as a Java string.
		/// </summary>
		static IntPtr n_DecoderVersionLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Whatever DecoderVersionLevel returns, including from an override, is converted by
			// NewString into the reference that Java receives.
			return JNIEnv.NewString (__this.DecoderVersionLevel ());
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='decoderVersionLevel' and count(parameter)=0]"
		[global::Android.Runtime.Register ("decoderVersionLevel", "()Ljava/lang/String;", "GetDecoderVersionLevelHandler")]
		public virtual unsafe string? DecoderVersionLevel ()
		{
			// The lookup uses the same string-returning, no-argument signature as decoderVersion
			// but a separate cached ID, because each Java method has its own ID.
			if (id_decoderVersionLevel == IntPtr.Zero)
				id_decoderVersionLevel = JNIEnv.GetMethodID (class_ref, "decoderVersionLevel", "()Ljava/lang/String;");
			// As with DecoderVersion, the virtual branch runs for the exact bound type, and the
			// returned local reference is consumed during the conversion to a managed string.
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_decoderVersionLevel), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decoderVersionLevel", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The Action shape has no return value and takes an extra bool, which mirrors the "(Z)V"
		/// signature of enableBeepPlayer.
		/// </summary>
		static Delegate GetEnableBeepPlayer_ZHandler ()
		{
			if (cb_enableBeepPlayer_Z == null)
				cb_enableBeepPlayer_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableBeepPlayer_Z);
			return cb_enableBeepPlayer_Z;
		}

		/// <summary>
		/// The JNI boolean from Java arrives here as a managed bool and is forwarded to
		/// EnableBeepPlayer on the managed peer.
		/// </summary>
		static void n_EnableBeepPlayer_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableBeepPlayer (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='enableBeepPlayer' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("enableBeepPlayer", "(Z)V", "GetEnableBeepPlayer_ZHandler")]
		public unsafe virtual void EnableBeepPlayer (bool p0)
		{
			// The "(Z)V" signature means one Java boolean parameter and a void return. The ID is
			// looked up once and stored in id_enableBeepPlayer_Z.
			if (id_enableBeepPlayer_Z == IntPtr.Zero)
				id_enableBeepPlayer_Z = JNIEnv.GetMethodID (class_ref, "enableBeepPlayer", "(Z)V");
			// A single JValue slot holds the boolean argument for the call.
			JValue* __args = stackalloc JValue [1];
			// The bool is stored as a JNI boolean in slot 0, matching the Z in the signature.
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_enableBeepPlayer_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableBeepPlayer", "(Z)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This caches the delegate for n_EnablePicklistMode_Z, and registration uses it for the
		/// enablePicklistMode binding.
		/// </summary>
		static Delegate GetEnablePicklistMode_ZHandler ()
		{
			if (cb_enablePicklistMode_Z == null)
				cb_enablePicklistMode_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnablePicklistMode_Z);
			return cb_enablePicklistMode_Z;
		}

		/// <summary>
		/// The callback rebuilds the managed peer from the Java handle and passes along the boolean
		/// that Java supplied.
		/// </summary>
		static void n_EnablePicklistMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnablePicklistMode (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='enablePicklistMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("enablePicklistMode", "(Z)V", "GetEnablePicklistMode_ZHandler")]
		public unsafe virtual void EnablePicklistMode (bool p0)
		{
			// The ID for enablePicklistMode is resolved once for the "(Z)V" signature.
			if (id_enablePicklistMode_Z == IntPtr.Zero)
				id_enablePicklistMode_Z = JNIEnv.GetMethodID (class_ref, "enablePicklistMode", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// This branch chooses between virtual and nonvirtual dispatch in the same way as the
			// other instance methods, and the one-slot boolean buffer is passed either way.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_enablePicklistMode_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enablePicklistMode", "(Z)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The delegate for n_EnableScannedImageCapture_Z is built on first use and kept in its own
		/// cb_ field.
		/// </summary>
		static Delegate GetEnableScannedImageCapture_ZHandler ()
		{
			if (cb_enableScannedImageCapture_Z == null)
				cb_enableScannedImageCapture_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableScannedImageCapture_Z);
			return cb_enableScannedImageCapture_Z;
		}

		/// <summary>
		/// Java invokes this callback for enableScannedImageCapture, and it forwards the bool to
		/// the managed method.
		/// </summary>
		static void n_EnableScannedImageCapture_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableScannedImageCapture (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='enableScannedImageCapture' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("enableScannedImageCapture", "(Z)V", "GetEnableScannedImageCapture_ZHandler")]
		public unsafe virtual void EnableScannedImageCapture (bool p0)
		{
			// The cached ID is tied to "(Z)V"; if the Java method took other parameters, this
			// lookup would not find it.
			if (id_enableScannedImageCapture_Z == IntPtr.Zero)
				id_enableScannedImageCapture_Z = JNIEnv.GetMethodID (class_ref, "enableScannedImageCapture", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_enableScannedImageCapture_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableScannedImageCapture", "(Z)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This is the lazy handler for enableVibrateOnScan. It returns the same delegate instance
		/// once it has been created.
		/// </summary>
		static Delegate GetEnableVibrateOnScan_ZHandler ()
		{
			if (cb_enableVibrateOnScan_Z == null)
				cb_enableVibrateOnScan_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableVibrateOnScan_Z);
			return cb_enableVibrateOnScan_Z;
		}

		/// <summary>
		/// The callback passes Java's boolean through to EnableVibrateOnScan on the peer resolved
		/// from the handle.
		/// </summary>
		static void n_EnableVibrateOnScan_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableVibrateOnScan (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='enableVibrateOnScan' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("enableVibrateOnScan", "(Z)V", "GetEnableVibrateOnScan_ZHandler")]
		public unsafe virtual void EnableVibrateOnScan (bool p0)
		{
			// The ID lookup for enableVibrateOnScan happens only while the cached field is still
			// IntPtr.Zero.
			if (id_enableVibrateOnScan_Z == IntPtr.Zero)
				id_enableVibrateOnScan_Z = JNIEnv.GetMethodID (class_ref, "enableVibrateOnScan", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_enableVibrateOnScan_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableVibrateOnScan", "(Z)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This builds and caches the delegate for the ensureRegionOfInterest callback, which has
		/// the bool-argument shape.
		/// </summary>
		static Delegate GetEnsureRegionOfInterest_ZHandler ()
		{
			if (cb_ensureRegionOfInterest_Z == null)
				cb_ensureRegionOfInterest_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnsureRegionOfInterest_Z);
			return cb_ensureRegionOfInterest_Z;
		}

		/// <summary>
		/// The callback converts the raw handle to the managed peer and forwards the bool to
		/// EnsureRegionOfInterest.
		/// </summary>
		static void n_EnsureRegionOfInterest_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnsureRegionOfInterest (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='ensureRegionOfInterest' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("ensureRegionOfInterest", "(Z)V", "GetEnsureRegionOfInterest_ZHandler")]
		public unsafe virtual void EnsureRegionOfInterest (bool p0)
		{
			// The boolean-taking, void-returning ensureRegionOfInterest method is resolved once
			// and stored.
			if (id_ensureRegionOfInterest_Z == IntPtr.Zero)
				id_ensureRegionOfInterest_Z = JNIEnv.GetMethodID (class_ref, "ensureRegionOfInterest", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_ensureRegionOfInterest_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "ensureRegionOfInterest", "(Z)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The Func shape returns an IntPtr because getSupportedCameraTypes returns a Java array
		/// reference.
		/// </summary>
		static Delegate GetGetSupportedCameraTypesHandler ()
		{
			if (cb_getSupportedCameraTypes == null)
				cb_getSupportedCameraTypes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedCameraTypes);
			return cb_getSupportedCameraTypes;
		}

		/// <summary>
		/// Java invokes this callback when it calls getSupportedCameraTypes on a managed peer, and
		/// the managed array is returned as a Java array.
		/// </summary>
		static IntPtr n_GetSupportedCameraTypes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray copies the managed CameraType array into a new Java array, and its
			// reference becomes the return value seen by Java.
			return JNIEnv.NewArray(__this.GetSupportedCameraTypes ());
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='getSupportedCameraTypes' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getSupportedCameraTypes", "()[Lcom/rensanor/CortexDecoderLibrary$CameraType;", "GetGetSupportedCameraTypesHandler")]
		public virtual unsafe global::Com.Rensanor.CortexDecoderLibrary.CameraType[]? GetSupportedCameraTypes ()
		{
			// The signature "()[Lcom/rensanor/CortexDecoderLibrary$CameraType;" means no
			// parameters and an array of the nested CameraType class. The $ marks a nested class
			// in JNI names.
			if (id_getSupportedCameraTypes == IntPtr.Zero)
				id_getSupportedCameraTypes = JNIEnv.GetMethodID (class_ref, "getSupportedCameraTypes", "()[Lcom/rensanor/CortexDecoderLibrary$CameraType;");
			// GetArray consumes the returned local reference and builds a managed array. Passing
			// typeof CameraType makes each Java element come back as a CameraType wrapper, and the
			// cast gives the typed array.
			if (((object) this).GetType () == ThresholdType)
				return (global::Com.Rensanor.CortexDecoderLibrary.CameraType[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getSupportedCameraTypes), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.CameraType));
			else
				return (global::Com.Rensanor.CortexDecoderLibrary.CameraType[]?) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedCameraTypes", "()[Lcom/rensanor/CortexDecoderLibrary$CameraType;")), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.CameraType));
		}

		#pragma warning disable 0169
		/// <summary>
		/// This caches the delegate for the getSupportedFocusModes callback, which returns an array
		/// reference.
		/// </summary>
		static Delegate GetGetSupportedFocusModesHandler ()
		{
			if (cb_getSupportedFocusModes == null)
				cb_getSupportedFocusModes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedFocusModes);
			return cb_getSupportedFocusModes;
		}

		/// <summary>
		/// The callback turns the managed Focus array from GetSupportedFocusModes into a Java array
		/// for the Java caller.
		/// </summary>
		static IntPtr n_GetSupportedFocusModes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A new Java array is created from the managed result, so Java receives a separate
			// array object.
			return JNIEnv.NewArray(__this.GetSupportedFocusModes ());
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='getSupportedFocusModes' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getSupportedFocusModes", "()[Lcom/rensanor/CortexDecoderLibrary$Focus;", "GetGetSupportedFocusModesHandler")]
		public virtual unsafe global::Com.Rensanor.CortexDecoderLibrary.Focus[]? GetSupportedFocusModes ()
		{
			// The ID is bound to the signature that returns an array of the nested Focus class.
			if (id_getSupportedFocusModes == IntPtr.Zero)
				id_getSupportedFocusModes = JNIEnv.GetMethodID (class_ref, "getSupportedFocusModes", "()[Lcom/rensanor/CortexDecoderLibrary$Focus;");
			// The element type passed to GetArray is Focus, so elements are wrapped as Focus
			// objects, and the local array reference is released once the conversion finishes.
			if (((object) this).GetType () == ThresholdType)
				return (global::Com.Rensanor.CortexDecoderLibrary.Focus[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getSupportedFocusModes), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Focus));
			else
				return (global::Com.Rensanor.CortexDecoderLibrary.Focus[]?) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedFocusModes", "()[Lcom/rensanor/CortexDecoderLibrary$Focus;")), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rensanor.CortexDecoderLibrary.Focus));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='imageSavedNotifcation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("imageSavedNotifcation", "(Ljava/lang/String;)V", "")]
		public unsafe static void ImageSavedNotifcation (string? p0)
		{
			// This method is static, so the lookup uses GetStaticMethodID. The empty connector in
			// its Register attribute means there is no handler or n_ callback for Java to call
			// back into.
			if (id_imageSavedNotifcation_Ljava_lang_String_ == IntPtr.Zero)
				id_imageSavedNotifcation_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "imageSavedNotifcation", "(Ljava/lang/String;)V");
			// The managed string is turned into a Java string local reference before the call.
			// That reference must be freed here because nothing else takes ownership of it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try block makes sure the local reference is deleted even when the Java call
			// throws.
			try {
				JValue* __args = stackalloc JValue [1];
				// The string reference goes into slot 0 as an object JValue, matching the single
				// java.lang.String parameter.
				__args [0] = new JValue (native_p0);
				// A static call goes against class_ref instead of an instance handle, so no
				// ThresholdType check is needed here.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_imageSavedNotifcation_Ljava_lang_String_, __args);
			} finally {
				// Deleting the local reference keeps repeated calls from piling up references in
				// the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// This creates the delegate for the libraryVersion callback once and reuses it from
		/// cb_libraryVersion.
		/// </summary>
		static Delegate GetLibraryVersionHandler ()
		{
			if (cb_libraryVersion == null)
				cb_libraryVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_LibraryVersion);
			return cb_libraryVersion;
		}

		/// <summary>
		/// Java invokes this callback for libraryVersion on a managed peer, and it returns the
		/// managed string as a new Java string reference.
		/// </summary>
		static IntPtr n_LibraryVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.LibraryVersion ());
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='libraryVersion' and count(parameter)=0]"
		[global::Android.Runtime.Register ("libraryVersion", "()Ljava/lang/String;", "GetLibraryVersionHandler")]
		public virtual unsafe string? LibraryVersion ()
		{
			// The libraryVersion ID uses the same no-argument, string-returning signature as the
			// two decoder version methods but has its own cache field.
			if (id_libraryVersion == IntPtr.Zero)
				id_libraryVersion = JNIEnv.GetMethodID (class_ref, "libraryVersion", "()Ljava/lang/String;");
			// The string that comes back is converted with TransferLocalRef, so the JNI reference
			// is freed once the managed copy exists.
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_libraryVersion), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "libraryVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This builds and caches the bool-argument delegate for the lowContrastDecodingEnabled
		/// callback.
		/// </summary>
		static Delegate GetLowContrastDecodingEnabled_ZHandler ()
		{
			if (cb_lowContrastDecodingEnabled_Z == null)
				cb_lowContrastDecodingEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_LowContrastDecodingEnabled_Z);
			return cb_lowContrastDecodingEnabled_Z;
		}

		/// <summary>
		/// The callback forwards Java's boolean to LowContrastDecodingEnabled on the managed peer
		/// found from the handle.
		/// </summary>
		static void n_LowContrastDecodingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LowContrastDecodingEnabled (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='lowContrastDecodingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("lowContrastDecodingEnabled", "(Z)V", "GetLowContrastDecodingEnabled_ZHandler")]
		public unsafe virtual void LowContrastDecodingEnabled (bool p0)
		{
			// The lowContrastDecodingEnabled method is resolved once for "(Z)V" and then reused.
			if (id_lowContrastDecodingEnabled_Z == IntPtr.Zero)
				id_lowContrastDecodingEnabled_Z = JNIEnv.GetMethodID (class_ref, "lowContrastDecodingEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_lowContrastDecodingEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "lowContrastDecodingEnabled", "(Z)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The Action shape here has only the two JNI pointers, because playBeepSound takes no
		/// arguments and returns nothing.
		/// </summary>
		static Delegate GetPlayBeepSoundHandler ()
		{
			if (cb_playBeepSound == null)
				cb_playBeepSound = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PlayBeepSound);
			return cb_playBeepSound;
		}

		/// <summary>
		/// Java invokes this callback for playBeepSound on a managed peer, and it calls the managed
		/// method with no arguments.
		/// </summary>
		static void n_PlayBeepSound (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PlayBeepSound ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='playBeepSound' and count(parameter)=0]"
		[global::Android.Runtime.Register ("playBeepSound", "()V", "GetPlayBeepSoundHandler")]
		public virtual unsafe void PlayBeepSound ()
		{
			// The signature "()V" means no parameters and a void return, so the method builds no
			// argument buffer.
			if (id_playBeepSound == IntPtr.Zero)
				id_playBeepSound = JNIEnv.GetMethodID (class_ref, "playBeepSound", "()V");
			// Both branches use the JNI call overloads that take no argument array, and otherwise
			// dispatch works as in the other instance methods.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_playBeepSound);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "playBeepSound", "()V"));
		}

		#pragma warning disable 0169
		/// <summary>
		/// This caches the delegate for regionOfInterestHeight, whose callback takes one int after
		/// the two JNI pointers.
		/// </summary>
		static Delegate GetRegionOfInterestHeight_IHandler ()
		{
			if (cb_regionOfInterestHeight_I == null)
				cb_regionOfInterestHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RegionOfInterestHeight_I);
			return cb_regionOfInterestHeight_I;
		}

		/// <summary>
		/// The callback passes the int from Java to RegionOfInterestHeight on the managed peer.
		/// </summary>
		static void n_RegionOfInterestHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RegionOfInterestHeight (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='regionOfInterestHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("regionOfInterestHeight", "(I)V", "GetRegionOfInterestHeight_IHandler")]
		public unsafe virtual void RegionOfInterestHeight (int p0)
		{
			// The regionOfInterestHeight ID is looked up for "(I)V" on the first call only.
			if (id_regionOfInterestHeight_I == IntPtr.Zero)
				id_regionOfInterestHeight_I = JNIEnv.GetMethodID (class_ref, "regionOfInterestHeight", "(I)V");
			// A one-slot buffer on the stack carries the int argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_regionOfInterestHeight_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "regionOfInterestHeight", "(I)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This is the lazy handler for regionOfInterestLeft and matches the int-argument pattern
		/// of the height handler.
		/// </summary>
		static Delegate GetRegionOfInterestLeft_IHandler ()
		{
			if (cb_regionOfInterestLeft_I == null)
				cb_regionOfInterestLeft_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RegionOfInterestLeft_I);
			return cb_regionOfInterestLeft_I;
		}

		/// <summary>
		/// The callback forwards the int from Java to RegionOfInterestLeft without changing it.
		/// </summary>
		static void n_RegionOfInterestLeft_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RegionOfInterestLeft (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='regionOfInterestLeft' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("regionOfInterestLeft", "(I)V", "GetRegionOfInterestLeft_IHandler")]
		public unsafe virtual void RegionOfInterestLeft (int p0)
		{
			// The regionOfInterestLeft ID is cached the first time this method runs.
			if (id_regionOfInterestLeft_I == IntPtr.Zero)
				id_regionOfInterestLeft_I = JNIEnv.GetMethodID (class_ref, "regionOfInterestLeft", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_regionOfInterestLeft_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "regionOfInterestLeft", "(I)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This builds and caches the delegate for regionOfInterestTop's int-taking callback.
		/// </summary>
		static Delegate GetRegionOfInterestTop_IHandler ()
		{
			if (cb_regionOfInterestTop_I == null)
				cb_regionOfInterestTop_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RegionOfInterestTop_I);
			return cb_regionOfInterestTop_I;
		}

		/// <summary>
		/// The callback resolves the managed peer and passes the int to RegionOfInterestTop.
		/// </summary>
		static void n_RegionOfInterestTop_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RegionOfInterestTop (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='regionOfInterestTop' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("regionOfInterestTop", "(I)V", "GetRegionOfInterestTop_IHandler")]
		public unsafe virtual void RegionOfInterestTop (int p0)
		{
			// The ID lookup for regionOfInterestTop happens only while its static field is
			// IntPtr.Zero.
			if (id_regionOfInterestTop_I == IntPtr.Zero)
				id_regionOfInterestTop_I = JNIEnv.GetMethodID (class_ref, "regionOfInterestTop", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_regionOfInterestTop_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "regionOfInterestTop", "(I)V"), __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// This is the lazy handler for regionOfInterestWidth and follows the same int-argument
		/// delegate shape.
		/// </summary>
		static Delegate GetRegionOfInterestWidth_IHandler ()
		{
			if (cb_regionOfInterestWidth_I == null)
				cb_regionOfInterestWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RegionOfInterestWidth_I);
			return cb_regionOfInterestWidth_I;
		}

		/// <summary>
		/// The callback forwards the int from Java to RegionOfInterestWidth on the managed peer.
		/// </summary>
		static void n_RegionOfInterestWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RegionOfInterestWidth (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='regionOfInterestWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("regionOfInterestWidth", "(I)V", "GetRegionOfInterestWidth_IHandler")]
		public unsafe virtual void RegionOfInterestWidth (int p0)
		{
			// The regionOfInterestWidth ID is resolved for "(I)V" once and then reused.
			if (id_regionOfInterestWidth_I == IntPtr.Zero)
				id_regionOfInterestWidth_I = JNIEnv.GetMethodID (class_ref, "regionOfInterestWidth", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_regionOfInterestWidth_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "regionOfInterestWidth", "(I)V"), __args);
		}

		#pragma warning disable 0169
		static Delegate GetSetAutoFocusAndInterval_ZIHandler ()
		{
			if (cb_setAutoFocusAndInterval_ZI == null)
				cb_setAutoFocusAndInterval_ZI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, int>) n_SetAutoFocusAndInterval_ZI);
			return cb_setAutoFocusAndInterval_ZI;
		}

		/// <summary>
		/// Java passes both values in declaration order, and they are forwarded to
		/// SetAutoFocusAndInterval in that same order.
		/// </summary>
		static void n_SetAutoFocusAndInterval_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAutoFocusAndInterval (p0, p1);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setAutoFocusAndInterval' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setAutoFocusAndInterval", "(ZI)V", "GetSetAutoFocusAndInterval_ZIHandler")]
		public unsafe virtual void SetAutoFocusAndInterval (bool p0, int p1)
		{
			// The signature "(ZI)V" means a boolean followed by an int with a void return. Both
			// the order and the types must match the Java declaration for the lookup to succeed.
			if (id_setAutoFocusAndInterval_ZI == IntPtr.Zero)
				id_setAutoFocusAndInterval_ZI = JNIEnv.GetMethodID (class_ref, "setAutoFocusAndInterval", "(ZI)V");
			// There are two slots because the Java method takes two parameters, and the slot index
			// matches the parameter position.
			JValue* __args = stackalloc JValue [2];
			// The bool goes into slot 0 as a JNI boolean. For example, a call with true and 500
			// puts true here.
			__args [0] = new JValue (p0);
			// The int goes into slot 1, so in the same example slot 1 holds 500. Swapping the
			// slots would pass the values to the wrong Java parameter types.
			__args [1] = new JValue (p1);
			// This branch uses the same exact-type test as the other instance methods, and the
			// two-slot buffer goes to whichever JNI call is chosen.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setAutoFocusAndInterval_ZI, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutoFocusAndInterval", "(ZI)V"), __args);
		}

	}
}
