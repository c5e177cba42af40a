/*
 * Binds a Java barcode decoder class into .NET through JNI, so managed code can configure it
 * (buffer size, callback, camera, resolution, tolerance, charset, barcode count, focus, torch) and
 * start or stop camera preview and decoding. Each instance method caches its JNI method ID on
 * first use, packs its arguments into a JValue array and calls into Java. Each overridable method
 * also has a static connector and an n_ callback, which let Java calls reach a managed override.
 * Static members call the Java class directly. The nested CameraType wraps a Java enum whose
 * constants are read from static fields.
 */
using Android.Runtime;
using System;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setBarcodeBufferSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setBarcodeBufferSize", "(I)V", "GetSetBarcodeBufferSize_IHandler")]
		public virtual unsafe void SetBarcodeBufferSize (int p0)
		{
			// A zero ID means the method has not been looked up yet. The first call resolves it by
			// name and JNI signature "(I)V" (one int, returns void), and later calls reuse the
			// cached ID.
			if (id_setBarcodeBufferSize_I == IntPtr.Zero)
				id_setBarcodeBufferSize_I = JNIEnv.GetMethodID (class_ref, "setBarcodeBufferSize", "(I)V");
			// One JValue slot per Java parameter. The stack buffer lives only until this method
			// returns, which is enough because the JNI call is synchronous.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// When the runtime type is exactly the bound type, a normal virtual JNI call is made.
			// For a managed subclass, the method is called non-virtually on the bound Java class,
			// so a managed override that calls base does not re-enter Java dispatch and loop back
			// into itself. That path looks up the method ID again on every call instead of using
			// the cached one.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setBarcodeBufferSize_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarcodeBufferSize", "(I)V"), __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named by the third Register argument. The runtime calls it when a managed
		/// subclass overriding SetBarcodeBufferSize is registered with Java, and gets a delegate
		/// that Java will invoke.
		/// </summary>
		static Delegate GetSetBarcodeBufferSize_IHandler ()
		{
			// The delegate is created once and cached in a static field, so every registration
			// gets the same instance.
			if (cb_setBarcodeBufferSize_I == null)
				cb_setBarcodeBufferSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBarcodeBufferSize_I);
			return cb_setBarcodeBufferSize_I;
		}

		/// <summary>
		/// Java-to-managed entry point. It finds or creates the managed peer for the Java object,
		/// then calls the virtual method so that a managed override runs.
		/// </summary>
		static void n_SetBarcodeBufferSize_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer because the handle belongs to the calling JNI frame; the wrapper must
			// not delete it.
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBarcodeBufferSize (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setCallback' and count(parameter)=1 and parameter[1][@type='com.rensanor.CortexDecoderLibrary.CortexDecoderLibraryCallback']]"
		[global::Android.Runtime.Register ("setCallback", "(Lcom/rensanor/CortexDecoderLibrary$CortexDecoderLibraryCallback;)V", "GetSetCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_Handler")]
		public virtual unsafe void SetCallback (global::Com.Rensanor.CortexDecoderLibrary.ICortexDecoderLibraryCallback p0)
		{
			// The signature's parameter is the nested Java interface, written with '$' as JNI
			// requires for inner types.
			if (id_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_ == IntPtr.Zero)
				id_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/rensanor/CortexDecoderLibrary$CortexDecoderLibraryCallback;)V");
			JValue* __args = stackalloc JValue [1];
			// A JValue built from a Java-backed object carries that object's JNI handle, not a
			// copy of the object.
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCallback", "(Lcom/rensanor/CortexDecoderLibrary$CortexDecoderLibraryCallback;)V"), __args);
			// Keeps the managed callback wrapper reachable until the Java call has returned, so
			// its handle cannot be released by a collection in the middle of the call.
			global::System.GC.KeepAlive (p0);
		}

		/// <summary>
		/// Connector for SetCallback overrides. It follows the same lazy, cached-delegate pattern
		/// as the other connectors here.
		/// </summary>
		static Delegate GetSetCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_Handler ()
		{
			if (cb_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_ == null)
				cb_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_);
			return cb_setCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_;
		}

		/// <summary>
		/// The callback argument arrives as a raw JNI handle (IntPtr) and is turned into its
		/// managed interface wrapper before the managed SetCallback is called.
		/// </summary>
		static void n_SetCallback_Lcom_rensanor_CortexDecoderLibrary_CortexDecoderLibraryCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject without a JNI env argument, still DoNotTransfer, because the argument
			// reference belongs to Java's call frame.
			global::Com.Rensanor.CortexDecoderLibrary.ICortexDecoderLibraryCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.ICortexDecoderLibraryCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCallback (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setCameraType' and count(parameter)=1 and parameter[1][@type='com.rensanor.CortexDecoderLibrary.CameraType']]"
		[global::Android.Runtime.Register ("setCameraType", "(Lcom/rensanor/CortexDecoderLibrary$CameraType;)Z", "GetSetCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_Handler")]
		public virtual unsafe bool SetCameraType (global::Com.Rensanor.CortexDecoderLibrary.CameraType p0)
		{
			// Signature ends in Z, so the Java method returns a boolean, which is passed back as
			// this method's result.
			if (id_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_ == IntPtr.Zero)
				id_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_ = JNIEnv.GetMethodID (class_ref, "setCameraType", "(Lcom/rensanor/CortexDecoderLibrary$CameraType;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Holds the Java result from whichever branch runs, so that KeepAlive can run before
			// the return.
			bool __rm;
			if (((object) this).GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_, __args);
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraType", "(Lcom/rensanor/CortexDecoderLibrary$CameraType;)Z"), __args);
			// The enum wrapper must stay alive until the call completes, or its handle could be
			// released before Java reads it.
			global::System.GC.KeepAlive (p0);
			return __rm;
		}

		/// <summary>
		/// Uses a Func rather than an Action because the Java method returns a boolean, which the
		/// delegate must carry back.
		/// </summary>
		static Delegate GetSetCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_Handler ()
		{
			if (cb_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_ == null)
				cb_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_);
			return cb_setCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_;
		}

		/// <summary>
		/// Reverse path for SetCameraType. It returns the managed override's boolean to Java.
		/// </summary>
		static bool n_SetCameraType_Lcom_rensanor_CortexDecoderLibrary_CameraType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the enum's JNI handle into the managed CameraType wrapper so the override
			// receives a typed value.
			global::Com.Rensanor.CortexDecoderLibrary.CameraType p0 = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.CameraType> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetCameraType (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setDecoderResolution' and count(parameter)=1 and parameter[1][@type='com.rensanor.CortexDecoderLibrary.Resolution']]"
		[global::Android.Runtime.Register ("setDecoderResolution", "(Lcom/rensanor/CortexDecoderLibrary$Resolution;)V", "GetSetDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_Handler")]
		public virtual unsafe void SetDecoderResolution (global::Com.Rensanor.CortexDecoderLibrary.Resolution p0)
		{
			// Resolution is a nested Java type, so its signature is passed as an object reference
			// using the '$' inner-class form.
			if (id_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_ == IntPtr.Zero)
				id_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_ = JNIEnv.GetMethodID (class_ref, "setDecoderResolution", "(Lcom/rensanor/CortexDecoderLibrary$Resolution;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDecoderResolution", "(Lcom/rensanor/CortexDecoderLibrary$Resolution;)V"), __args);
			// As with the other object arguments, the wrapper is kept alive across the native
			// call. The int and bool methods skip this because their values are copied into the
			// JValue.
			global::System.GC.KeepAlive (p0);
		}

		static Delegate GetSetDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_Handler ()
		{
			if (cb_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_ == null)
				cb_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_);
			return cb_setDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_;
		}

		/// <summary>
		/// Java-side calls to setDecoderResolution land here and are routed to the managed virtual
		/// method.
		/// </summary>
		static void n_SetDecoderResolution_Lcom_rensanor_CortexDecoderLibrary_Resolution_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Rensanor.CortexDecoderLibrary.Resolution p0 = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Resolution> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDecoderResolution (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setDecoderToleranceLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setDecoderToleranceLevel", "(I)V", "GetSetDecoderToleranceLevel_IHandler")]
		public virtual unsafe void SetDecoderToleranceLevel (int p0)
		{
			// Same cached-ID pattern as SetBarcodeBufferSize: an int argument and a void result.
			if (id_setDecoderToleranceLevel_I == IntPtr.Zero)
				id_setDecoderToleranceLevel_I = JNIEnv.GetMethodID (class_ref, "setDecoderToleranceLevel", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setDecoderToleranceLevel_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDecoderToleranceLevel", "(I)V"), __args);
		}

		/// <summary>
		/// Connector for overrides of SetDecoderToleranceLevel.
		/// </summary>
		static Delegate GetSetDecoderToleranceLevel_IHandler ()
		{
			if (cb_setDecoderToleranceLevel_I == null)
				cb_setDecoderToleranceLevel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDecoderToleranceLevel_I);
			return cb_setDecoderToleranceLevel_I;
		}

		/// <summary>
		/// Unwraps the peer and forwards the raw int. Primitives need no conversion.
		/// </summary>
		static void n_SetDecoderToleranceLevel_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDecoderToleranceLevel (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setEncodingCharsetName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setEncodingCharsetName", "(Ljava/lang/String;)V", "GetSetEncodingCharsetName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetEncodingCharsetName (string p0)
		{
			// Parameter is java.lang.String, so the .NET string must be turned into a Java string
			// before the call.
			if (id_setEncodingCharsetName_Ljava_lang_String_ == IntPtr.Zero)
				id_setEncodingCharsetName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEncodingCharsetName", "(Ljava/lang/String;)V");
			// Creates a JNI local reference to a new Java string. This method owns it and must
			// delete it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// try/finally makes sure the local reference is freed even if the Java call throws.
			// Leaked local references build up until the native frame ends.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setEncodingCharsetName_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEncodingCharsetName", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the Java string only after Java has finished with it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for overrides of SetEncodingCharsetName. Java strings arrive as handles, hence
		/// the IntPtr parameter.
		/// </summary>
		static Delegate GetSetEncodingCharsetName_Ljava_lang_String_Handler ()
		{
			if (cb_setEncodingCharsetName_Ljava_lang_String_ == null)
				cb_setEncodingCharsetName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEncodingCharsetName_Ljava_lang_String_);
			return cb_setEncodingCharsetName_Ljava_lang_String_;
		}

		static void n_SetEncodingCharsetName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a .NET string without taking ownership of the caller's
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEncodingCharsetName (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setExactlyNBarcodes' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setExactlyNBarcodes", "(Z)V", "GetSetExactlyNBarcodes_ZHandler")]
		public virtual unsafe void SetExactlyNBarcodes (bool p0)
		{
			// Signature "(Z)V": one boolean argument, no result.
			if (id_setExactlyNBarcodes_Z == IntPtr.Zero)
				id_setExactlyNBarcodes_Z = JNIEnv.GetMethodID (class_ref, "setExactlyNBarcodes", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setExactlyNBarcodes_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExactlyNBarcodes", "(Z)V"), __args);
		}

		/// <summary>
		/// Connector for SetExactlyNBarcodes overrides. The bool in the delegate matches the JNI
		/// boolean.
		/// </summary>
		static Delegate GetSetExactlyNBarcodes_ZHandler ()
		{
			if (cb_setExactlyNBarcodes_Z == null)
				cb_setExactlyNBarcodes_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetExactlyNBarcodes_Z);
			return cb_setExactlyNBarcodes_Z;
		}

		/// <summary>
		/// Forwards a Java-initiated setExactlyNBarcodes call to the managed virtual method.
		/// </summary>
		static void n_SetExactlyNBarcodes_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetExactlyNBarcodes (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setFocus' and count(parameter)=1 and parameter[1][@type='com.rensanor.CortexDecoderLibrary.Focus']]"
		[global::Android.Runtime.Register ("setFocus", "(Lcom/rensanor/CortexDecoderLibrary$Focus;)Z", "GetSetFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_Handler")]
		public virtual unsafe bool SetFocus (global::Com.Rensanor.CortexDecoderLibrary.Focus p0)
		{
			// Like setCameraType, it takes a nested enum-like object and returns a boolean.
			if (id_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_ == IntPtr.Zero)
				id_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_ = JNIEnv.GetMethodID (class_ref, "setFocus", "(Lcom/rensanor/CortexDecoderLibrary$Focus;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			bool __rm;
			if (((object) this).GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_, __args);
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFocus", "(Lcom/rensanor/CortexDecoderLibrary$Focus;)Z"), __args);
			// Keeps the Focus wrapper alive until Java has read the argument.
			global::System.GC.KeepAlive (p0);
			return __rm;
		}

		/// <summary>
		/// Connector returning a Func, since the override's boolean must go back to Java.
		/// </summary>
		static Delegate GetSetFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_Handler ()
		{
			if (cb_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_ == null)
				cb_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_);
			return cb_setFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_;
		}

		/// <summary>
		/// Wraps both handles and returns the managed result to the Java caller.
		/// </summary>
		static bool n_SetFocus_Lcom_rensanor_CortexDecoderLibrary_Focus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Rensanor.CortexDecoderLibrary.Focus p0 = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.Focus> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetFocus (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setNumberOfBarcodesToDecode' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setNumberOfBarcodesToDecode", "(I)V", "GetSetNumberOfBarcodesToDecode_IHandler")]
		public virtual unsafe void SetNumberOfBarcodesToDecode (int p0)
		{
			// Same int-setter pattern. The value is passed through unchanged, with no range check
			// on this side.
			if (id_setNumberOfBarcodesToDecode_I == IntPtr.Zero)
				id_setNumberOfBarcodesToDecode_I = JNIEnv.GetMethodID (class_ref, "setNumberOfBarcodesToDecode", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setNumberOfBarcodesToDecode_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNumberOfBarcodesToDecode", "(I)V"), __args);
		}

		/// <summary>
		/// Connector for SetNumberOfBarcodesToDecode overrides.
		/// </summary>
		static Delegate GetSetNumberOfBarcodesToDecode_IHandler ()
		{
			if (cb_setNumberOfBarcodesToDecode_I == null)
				cb_setNumberOfBarcodesToDecode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNumberOfBarcodesToDecode_I);
			return cb_setNumberOfBarcodesToDecode_I;
		}

		/// <summary>
		/// Reverse call path for setNumberOfBarcodesToDecode.
		/// </summary>
		static void n_SetNumberOfBarcodesToDecode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNumberOfBarcodesToDecode (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setTorch", "(Z)V", "GetSetTorch_ZHandler")]
		public virtual unsafe void SetTorch (bool p0)
		{
			// Signature "(Z)V". The boolean is copied into the JValue, so no KeepAlive follows.
			if (id_setTorch_Z == IntPtr.Zero)
				id_setTorch_Z = JNIEnv.GetMethodID (class_ref, "setTorch", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setTorch_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorch", "(Z)V"), __args);
		}

		/// <summary>
		/// Connector for SetTorch overrides.
		/// </summary>
		static Delegate GetSetTorch_ZHandler ()
		{
			if (cb_setTorch_Z == null)
				cb_setTorch_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorch_Z);
			return cb_setTorch_Z;
		}

		/// <summary>
		/// Routes Java's setTorch on a managed subclass to the managed override.
		/// </summary>
		static void n_SetTorch_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorch (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='sharedObject' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("sharedObject", "(Landroid/content/Context;)Lcom/rensanor/CortexDecoderLibrary;", "")]
		public static unsafe global::Com.Rensanor.CortexDecoderLibrary SharedObject (global::Android.Content.Context p0)
		{
			// Static method: there is no instance to dispatch on, so there is no
			// virtual/non-virtual choice, and the empty connector in Register means it cannot be
			// overridden.
			if (id_sharedObject_Landroid_content_Context_ == IntPtr.Zero)
				id_sharedObject_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "sharedObject", "(Landroid/content/Context;)Lcom/rensanor/CortexDecoderLibrary;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned local reference is handed to the wrapper with TransferLocalRef, so the
			// wrapper owns it and this code does not delete it.
			global::Com.Rensanor.CortexDecoderLibrary __ret = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (JNIEnv.CallStaticObjectMethod  (class_ref, id_sharedObject_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			// Keeps the Context wrapper alive until the static call has returned.
			global::System.GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='startCameraPreview' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startCameraPreview", "()V", "GetStartCameraPreviewHandler")]
		public virtual unsafe void StartCameraPreview ()
		{
			// No arguments, so no JValue array is built; the call overloads without arguments are
			// used.
			if (id_startCameraPreview == IntPtr.Zero)
				id_startCameraPreview = JNIEnv.GetMethodID (class_ref, "startCameraPreview", "()V");
			// Same subclass check as the setters, so an override calling base reaches the Java
			// implementation.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_startCameraPreview);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startCameraPreview", "()V"));
		}

		/// <summary>
		/// Connector for StartCameraPreview overrides. It uses a two-pointer delegate because no
		/// arguments follow the env and this handles.
		/// </summary>
		static Delegate GetStartCameraPreviewHandler ()
		{
			if (cb_startCameraPreview == null)
				cb_startCameraPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartCameraPreview);
			return cb_startCameraPreview;
		}

		/// <summary>
		/// Forwards Java's startCameraPreview to the managed virtual method.
		/// </summary>
		static void n_StartCameraPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartCameraPreview ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='startDecoding' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startDecoding", "()V", "GetStartDecodingHandler")]
		public virtual unsafe void StartDecoding ()
		{
			// Same no-argument pattern as StartCameraPreview.
			if (id_startDecoding == IntPtr.Zero)
				id_startDecoding = JNIEnv.GetMethodID (class_ref, "startDecoding", "()V");
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_startDecoding);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDecoding", "()V"));
		}

		/// <summary>
		/// Connector for StartDecoding overrides.
		/// </summary>
		static Delegate GetStartDecodingHandler ()
		{
			if (cb_startDecoding == null)
				cb_startDecoding = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartDecoding);
			return cb_startDecoding;
		}

		/// <summary>
		/// Reverse path for startDecoding.
		/// </summary>
		static void n_StartDecoding (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartDecoding ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='stopCameraPreview' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopCameraPreview", "()V", "GetStopCameraPreviewHandler")]
		public virtual unsafe void StopCameraPreview ()
		{
			// Same no-argument pattern for stopCameraPreview.
			if (id_stopCameraPreview == IntPtr.Zero)
				id_stopCameraPreview = JNIEnv.GetMethodID (class_ref, "stopCameraPreview", "()V");
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_stopCameraPreview);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopCameraPreview", "()V"));
		}

		/// <summary>
		/// Connector for StopCameraPreview overrides.
		/// </summary>
		static Delegate GetStopCameraPreviewHandler ()
		{
			if (cb_stopCameraPreview == null)
				cb_stopCameraPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopCameraPreview);
			return cb_stopCameraPreview;
		}

		/// <summary>
		/// Reverse path for stopCameraPreview.
		/// </summary>
		static void n_StopCameraPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopCameraPreview ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='stopDecoding' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopDecoding", "()V", "GetStopDecodingHandler")]
		public virtual unsafe void StopDecoding ()
		{
			// Same no-argument pattern for stopDecoding.
			if (id_stopDecoding == IntPtr.Zero)
				id_stopDecoding = JNIEnv.GetMethodID (class_ref, "stopDecoding", "()V");
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_stopDecoding);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopDecoding", "()V"));
		}

		/// <summary>
		/// Connector for StopDecoding overrides.
		/// </summary>
		static Delegate GetStopDecodingHandler ()
		{
			if (cb_stopDecoding == null)
				cb_stopDecoding = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopDecoding);
			return cb_stopDecoding;
		}

		/// <summary>
		/// Reverse path for stopDecoding.
		/// </summary>
		static void n_StopDecoding (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rensanor.CortexDecoderLibrary __this = global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopDecoding ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/method[@name='stringFromSymbologyType' and count(parameter)=1 and parameter[1][@type='com.rensanor.CortexDecoderLibrary.SymbologyType']]"
		[global::Android.Runtime.Register ("stringFromSymbologyType", "(Lcom/rensanor/CortexDecoderLibrary$SymbologyType;)Ljava/lang/String;", "")]
		public static unsafe string StringFromSymbologyType (global::Com.Rensanor.CortexDecoderLibrary.SymbologyType p0)
		{
			// Static lookup that maps a SymbologyType wrapper to a Java string.
			if (id_stringFromSymbologyType_Lcom_rensanor_CortexDecoderLibrary_SymbologyType_ == IntPtr.Zero)
				id_stringFromSymbologyType_Lcom_rensanor_CortexDecoderLibrary_SymbologyType_ = JNIEnv.GetStaticMethodID (class_ref, "stringFromSymbologyType", "(Lcom/rensanor/CortexDecoderLibrary$SymbologyType;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// GetString with TransferLocalRef copies the Java result into a .NET string and frees
			// the returned local reference.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_stringFromSymbologyType_Lcom_rensanor_CortexDecoderLibrary_SymbologyType_, __args), JniHandleOwnership.TransferLocalRef);
			// Keeps the SymbologyType wrapper alive until the static call has returned.
			global::System.GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary.CameraType']"
		[global::Android.Runtime.Register ("com/rensanor/CortexDecoderLibrary$CameraType", DoNotGenerateAcw=true)]
		public sealed partial class CameraType : global::Java.Lang.Enum {
			/// <summary>
			/// Cached JNI field ID for the BackFacing constant. Zero means it has not been looked
			/// up yet.
			/// </summary>
			static IntPtr BackFacing_jfieldId;

			/// <summary>
			/// Each get reads the Java static field again and wraps the returned local reference.
			/// The wrapper takes ownership of that reference through TransferLocalRef.
			/// </summary>
			[global::Android.Runtime.Register ("BackFacing")]
			public static global::Com.Rensanor.CortexDecoderLibrary.CameraType BackFacing {
				get {
					// Looks up the field ID once, using the enum's own class and a signature of
					// its own type.
					if (BackFacing_jfieldId == IntPtr.Zero)
						BackFacing_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BackFacing", "Lcom/rensanor/CortexDecoderLibrary$CameraType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.CameraType> (JNIEnv.GetStaticObjectField (class_ref, BackFacing_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached field ID for the FrontFacing constant, resolved lazily like
			/// BackFacing_jfieldId.
			/// </summary>
			static IntPtr FrontFacing_jfieldId;

			[global::Android.Runtime.Register ("FrontFacing")]
			public static global::Com.Rensanor.CortexDecoderLibrary.CameraType FrontFacing {
				get {
					// First access resolves the ID; later reads reuse it.
					if (FrontFacing_jfieldId == IntPtr.Zero)
						FrontFacing_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FrontFacing", "Lcom/rensanor/CortexDecoderLibrary$CameraType;");
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.CameraType> (JNIEnv.GetStaticObjectField (class_ref, FrontFacing_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds the class handle that FindClass fills in through the ref parameter, so later
			/// class_ref reads reuse it.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the Java class by its JNI name with '$' for the nested type. The field-ID
			/// lookups and the static field reads above go through this.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/rensanor/CortexDecoderLibrary$CameraType", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java class used as the dispatch baseline for the enum wrapper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type that is compared against the runtime type. Because the class is
			/// sealed, the two always match.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (CameraType); }
			}

			/// <summary>
			/// Called by GetObject when wrapping a handle. The transfer value decides whether the
			/// wrapper takes ownership of that reference.
			/// </summary>
			internal CameraType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Static slots for valueOf and values method IDs. They stay zero unless something
			/// assigns them.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
		}
	}
}
