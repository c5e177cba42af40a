// Stands in for Mono.Android's java.lang binding: peers without a Java VM (a handle of their own, or the Java object's a binding made them
// over: see JNIEnv), boxed values, char sequences, exceptions.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    // A managed peer. The boxed primitives (Integer, Boolean...) and arrays a Java call would return are kept in Value.
    public class Object : IJavaObject
    {
        internal object Value;

        private static long lastHandle;

        // A peer made from .NET gets a handle of its own (no VM here: it only tells live peers from disposed ones).
        public Object() => Handle = NewHandle();

        /// <summary>
        /// The transfer argument is ignored here; in Mono.Android it decides whether the given JNI
        /// reference is released or a new global reference is taken for the peer.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer) => Handle = handle;

        internal Object(object value) : this() => Value = value;

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => Handle = value;

        internal static IntPtr NewHandle() => (IntPtr)System.Threading.Interlocked.Increment(ref lastHandle);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.GetObject<T>(handle);

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.GetObject<T>(handle);

        public T[] ToArray<T>() => Value is IEnumerable values ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<T>(values)) : Array.Empty<T>();

        public override string ToString() => Value?.ToString() ?? base.ToString();

        public void Dispose()
        {
            Dispose(true);
            // Only the handle is cleared; no JNI reference is deleted, unlike Mono.Android, which
            // releases the peer's global reference on Dispose.
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(int value) => new Integer(value);
        /// <summary>
        /// Long, float and double values become a plain Object holding the value here, where
        /// Mono.Android wraps them in Java.Lang.Long, Float and Double peers.
        /// </summary>
        public static implicit operator Object(long value) => new Object(value);
        public static implicit operator Object(float value) => new Object(value);
        public static implicit operator Object(double value) => new Object(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(Object[] value) => value == null ? null : new Object(value);

        public static explicit operator bool(Object value) => Convert.ToBoolean(value.Value);
        public static explicit operator int(Object value) => Convert.ToInt32(value.Value);
        public static explicit operator long(Object value) => Convert.ToInt64(value.Value);
        public static explicit operator float(Object value) => Convert.ToSingle(value.Value);
        public static explicit operator double(Object value) => Convert.ToDouble(value.Value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public sealed class Class : Object
    {
        private Class(Type type) : base((object)type)
        {
        }

        public static Class FromType(Type type) => new Class(type);
    }

    public class Boolean : Object
    {
        public Boolean(bool value) : base((object)value)
        {
        }
    }

    public class Integer : Object
    {
        public Integer(int value) : base((object)value)
        {
        }

        public static string ToString(int value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string text;

        public String(string text) : base((object)text) => this.text = text ?? string.Empty;

        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class StringBuilder : Object, ICharSequence
    {
        private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

        public StringBuilder Append(string value)
        {
            text.Append(value);
            return this;
        }

        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public override string ToString() => text.ToString();
        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    // Java exceptions are .NET exceptions in the binding.
    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        /// <summary>
        /// Always zero in this stub, unlike Mono.Android, where a Throwable has a Java peer handle
        /// and Dispose releases it.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class InterruptedException : Exception
    {
    }

    public class NullPointerException : RuntimeException
    {
        public NullPointerException(string message) : base(message)
        {
        }
    }
}
