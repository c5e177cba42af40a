// Stands in for Mono.Android's Android.Runtime: the JNI surface that bindings call. There is no Java VM here: a binding's calls reach
// the C# stand-ins of the app's Java libraries (see JNIEnv); the Android framework's own classes have none, so their calls do nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    public struct JValue
    {
        private readonly long value;

        public JValue(bool value) => this.value = value ? 1 : 0;
        public JValue(sbyte value) => this.value = value;
        public JValue(char value) => this.value = value;
        public JValue(short value) => this.value = value;
        public JValue(int value) => this.value = value;
        public JValue(long value) => this.value = value;
        public JValue(float value) => this.value = BitConverter.SingleToInt32Bits(value);
        public JValue(double value) => this.value = BitConverter.DoubleToInt64Bits(value);
        public JValue(IntPtr value) => this.value = (long)value;
        public JValue(IJavaObject value) => this.value = (long)JNIEnv.Handle(value);

        internal long Value => value;
        internal IntPtr Handle => (IntPtr)value;

        public static JValue Zero => default;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, whereas Mono.Android wraps it so that a managed
        /// exception thrown in a callback is passed on to Java instead of escaping.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }

    // The JNI surface over the app's Java libraries, which are C# stand-ins here: a class is found by its Java name (com/x/A$B is
    // the type com.x.A+B in the assembly named as its package's jar, com.x.jar; see stubs/CortexDecoderLibrary.Java), a method by
    // its name and its number of parameters, a field by its name, and calls, constructors and fields reach the stand-in's members.
    // A handle stands for what the VM holds: a Java object (a stand-in's instance, a string, an enum constant, a managed object
    // handed to Java), a class, a method or field ID. The Android framework's own classes have no stand-in: their lookups yield a
    // zero handle and their calls the default value. Nothing collects Java objects; a string goes with its local reference.
    public static unsafe class JNIEnv
    {
        private static readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<object, IntPtr> javaHandles = new Dictionary<object, IntPtr>();
        private static readonly Dictionary<IntPtr, IJavaObject> peers = new Dictionary<IntPtr, IJavaObject>();

        public static IntPtr FindClass(string classname)
        {
            var package = classname.LastIndexOf('/');
            return package < 0 ? IntPtr.Zero : Handle(Type.GetType(classname.Replace('/', '.').Replace('$', '+') + ", " + classname.Substring(0, package).Replace('/', '.') + ".jar", false));
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
            => cachedJniClassHandle != IntPtr.Zero ? cachedJniClassHandle : cachedJniClassHandle = FindClass(classname);

        /// <summary>
        /// A method or field that is not found gives a zero handle in this stub, where Android's
        /// JNI raises NoSuchMethodError or NoSuchFieldError. The signature serves only to count a
        /// method's parameters.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Method(kls, name, signature, BindingFlags.Instance);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Method(kls, name, signature, BindingFlags.Static);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => Handle((Find(kls) as Type)?.GetField(name, BindingFlags.Public | BindingFlags.Instance));
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => Handle((Find(kls) as Type)?.GetField(name, BindingFlags.Public | BindingFlags.Static));

        // A stand-in enum is a Java enum: its constants are its static fields, its valueOf(String) is Enum.Parse (the ID is the enum type).
        private static IntPtr Method(IntPtr kls, string name, string signature, BindingFlags binding)
        {
            if (!(Find(kls) is Type type))
                return IntPtr.Zero;
            if (type.IsEnum && name == "valueOf")
                return kls;
            var count = 0;
            for (var i = 1; signature[i] != ')'; i++, count++)
            {
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
            }
            var methods = name == "<init>" ? (MethodBase[])type.GetConstructors() : type.GetMethods(BindingFlags.Public | binding).Where(m => m.Name == name).ToArray();
            return Handle(methods.FirstOrDefault(m => m.GetParameters().Length == count));
        }

        // Constructs the Java object at once; FinishCreateInstance then has nothing left to run.
        public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature, JValue* constructorParameters) => IntPtr.Zero;
        /// <summary>
        /// The overloads that take a class name or a Type construct nothing and return a zero
        /// handle, unlike Mono.Android, which creates the object; only the overloads with a jclass
        /// and a constructor ID build it.
        /// </summary>
        public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(Type type, string constructorSignature, JValue* constructorParameters) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(Type type, string constructorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Handle(Call(jclass, constructorId, constructorParameters));
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            fixed (JValue* parms = constructorParameters)
                return StartCreateInstance(jclass, constructorId, parms);
        }
        public static void FinishCreateInstance(IntPtr instance, string constructorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, string constructorSignature, params JValue[] constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }

        // A nonvirtual call is the virtual one: the stand-ins have no managed subclasses to bypass.
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, (JValue*)null);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod, (JValue*)null);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Call(jclass, jmethod, (JValue*)null);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jclass, jmethod, parms);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call(jclass, jmethod, parms);

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => Handle(Call(jobject, jmethod, (JValue*)null));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Handle(Call(jobject, jmethod, parms));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Handle(Call(jobject, jmethod, parms));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Handle(Call(jobject, jmethod, (JValue*)null));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Handle(Call(jobject, jmethod, parms));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Handle(Call(jobject, jmethod, parms));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => Handle(Call(jclass, jmethod, (JValue*)null));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Handle(Call(jclass, jmethod, parms));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Handle(Call(jclass, jmethod, parms));

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, (JValue*)null) is int value ? value : 0;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms) is int value ? value : 0;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms) is int value ? value : 0;
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallIntMethod(jobject, jmethod);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallIntMethod(jobject, jmethod, parms);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallIntMethod(jobject, jmethod, parms);
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod) => CallIntMethod(jclass, jmethod);
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => CallIntMethod(jclass, jmethod, parms);
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallIntMethod(jclass, jmethod, parms);

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, (JValue*)null) is true;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms) is true;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms) is true;
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallBooleanMethod(jobject, jmethod);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallBooleanMethod(jobject, jmethod, parms);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallBooleanMethod(jobject, jmethod, parms);

        private static object Call(IntPtr jobject, IntPtr jmethod, JValue[] parms)
        {
            fixed (JValue* values = parms)
                return Call(jobject, jmethod, values);
        }

        // The method's arguments are taken as its parameters' types read them: a boolean, an int, else the object of the handle.
        private static object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var method = Find(jmethod);
            if (method is Type enumType)
                return Enum.Parse(enumType, (string)Find(parms[0].Handle));
            if (!(method is MethodBase called))
                return null;
            var parameters = called.GetParameters();
            var args = new object[parameters.Length];
            for (var i = 0; i < args.Length; i++)
            {
                var type = parameters[i].ParameterType;
                args[i] = type == typeof(bool) ? parms[i].Value != 0 : type == typeof(int) ? (object)(int)parms[i].Value : Find(parms[i].Handle);
            }
            try
            {
                return called is ConstructorInfo constructor ? constructor.Invoke(args) : called.Invoke(called.IsStatic ? null : Find(jobject), args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => Handle(GetField(jobject, jfieldID));
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) => GetField(jobject, jfieldID) is true;
        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => GetField(jobject, jfieldID) is int value ? value : 0;
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => Handle(GetField(jclass, jfieldID));
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) => SetField(jobject, jfieldID, (object)val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => SetField(jobject, jfieldID, (object)val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) => SetField(jobject, jfieldID, (object)val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, float val) => SetField(jobject, jfieldID, (object)val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, double val) => SetField(jobject, jfieldID, (object)val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => SetField(jobject, jfieldID, Find(val));

        private static object GetField(IntPtr jobject, IntPtr jfieldID)
            => Find(jfieldID) is FieldInfo field ? field.GetValue(field.IsStatic ? null : Find(jobject)) : null;

        private static void SetField(IntPtr jobject, IntPtr jfieldID, object value)
        {
            if (Find(jfieldID) is FieldInfo field)
                field.SetValue(Find(jobject), value);
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            lock (handles)
                if (handles.TryGetValue(jobject, out var value) && value is string)
                    handles.Remove(jobject);
        }

        public static IntPtr NewString(string text) => Handle(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = Find(value) as string;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(value);
            return text;
        }

        /// <summary>
        /// Gives the object's own handle rather than the new local reference Mono.Android makes; a
        /// null object gives zero.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        /// <summary>
        /// Arrays are not passed to or from Java in this stub: NewArray gives a zero handle and
        /// GetArray gives null, where Mono.Android copies the elements across.
        /// </summary>
        public static IntPtr NewArray<T>(T[] array) => IntPtr.Zero;
        public static IntPtr NewArray(Array array, Type elementType) => IntPtr.Zero;
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;

        // The handle of a Java object: a managed object's own (it is its Java object), else one per object (a string gets a new one).
        internal static IntPtr Handle(object value)
        {
            if (value == null || (value as IJavaObject)?.Handle == IntPtr.Zero)
                return IntPtr.Zero;
            lock (handles)
            {
                if (value is IJavaObject managed)
                {
                    handles.TryAdd(managed.Handle, managed);
                    return managed.Handle;
                }
                if (value is string || !javaHandles.TryGetValue(value, out var handle))
                {
                    handle = Java.Lang.Object.NewHandle();
                    handles[handle] = value;
                    if (!(value is string))
                        javaHandles[value] = handle;
                }
                return handle;
            }
        }

        private static object Find(IntPtr handle)
        {
            lock (handles)
                return handles.TryGetValue(handle, out var value) ? value : null;
        }

        // The managed peer of a Java object: the managed object itself, else a T made over the handle (one per handle).
        internal static T GetObject<T>(IntPtr handle) where T : class, IJavaObject
        {
            lock (handles)
            {
                if (handle == IntPtr.Zero || !handles.TryGetValue(handle, out var value))
                    return null;
                if (value is T managed)
                    return managed;
                if (peers.TryGetValue(handle, out var peer) && peer is T known)
                    return known;
                if (typeof(T).IsAbstract)
                    return null;
                var created = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
                peers[handle] = created;
                return created;
            }
        }
    }
}
