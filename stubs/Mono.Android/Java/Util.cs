// Stands in for Mono.Android's java.util, java.util.concurrent, java.io, java.nio and Java.Interop bindings: locales, a semaphore, files and buffers on .NET.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Java.Util
{
    // "pt_BR" as Java writes it: language, then country after an underscore.
    public class Locale : Java.Lang.Object
    {
        public Locale(string language) : this(language, string.Empty)
        {
        }

        public Locale(string language, string country)
        {
            Language = (language ?? string.Empty).ToLowerInvariant();
            Country = (country ?? string.Empty).ToUpperInvariant();
        }

        public string Language { get; }

        public string Country { get; }

        // The device's language: the current UI culture ("de-CH" -> de_CH).
        public static Locale Default
        {
            get
            {
                var parts = CultureInfo.CurrentUICulture.Name.Split('-');
                return new Locale(parts[0].Length == 0 ? "en" : parts[0], parts.Length > 1 ? parts[parts.Length - 1] : string.Empty);
            }
        }

        public override string ToString() => Country.Length == 0 ? Language : $"{Language}_{Country}";
    }
}

namespace Java.Util.Concurrent
{
    public sealed class TimeUnit : Java.Lang.Object
    {
        private TimeUnit(long ticks) => Ticks = ticks;

        internal long Ticks { get; }

        public static TimeUnit Milliseconds { get; } = new TimeUnit(TimeSpan.TicksPerMillisecond);

        public static TimeUnit Seconds { get; } = new TimeUnit(TimeSpan.TicksPerSecond);
    }

    public class Semaphore : Java.Lang.Object
    {
        private readonly SemaphoreSlim permits;

        public Semaphore(int permits) => this.permits = new SemaphoreSlim(permits);

        public void Acquire() => permits.Wait();

        public bool TryAcquire(long timeout, TimeUnit unit) => permits.Wait(TimeSpan.FromTicks(timeout * unit.Ticks));

        public void Release() => permits.Release();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        /// <summary>
        /// Path.GetFullPath resolves "." and ".." segments when the object is built, where Java's
        /// getAbsolutePath keeps them. ToString then gives this absolute path, unlike Java's
        /// toString, which gives the path as it was passed in.
        /// </summary>
        public File(string path) => AbsolutePath = Path.GetFullPath(path);

        public string AbsolutePath { get; }

        public override string ToString() => AbsolutePath;
    }

    public class FileOutputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileOutputStream(string name) => stream = new FileStream(name, FileMode.Create, FileAccess.Write);

        public void Write(byte[] buffer) => stream.Write(buffer, 0, buffer.Length);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                stream.Dispose();
        }
    }
}

namespace Java.Nio
{
    public class ByteBuffer : Java.Lang.Object
    {
        private readonly byte[] bytes;
        private int position;

        public ByteBuffer(byte[] bytes) => this.bytes = bytes ?? Array.Empty<byte>();

        public int Remaining() => bytes.Length - position;

        public ByteBuffer Get(byte[] destination)
        {
            // An InvalidOperationException carrying this message is thrown here, where Java throws
            // java.nio.BufferUnderflowException.
            if (destination.Length > Remaining())
                throw new InvalidOperationException("BufferUnderflowException");
            Array.Copy(bytes, position, destination, 0, destination.Length);
            position += destination.Length;
            return this;
        }
    }
}

namespace Java.Interop
{
    // Exports a method to Java under the given name (JavaScript bridges call it by that name).
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name) => Name = name;

        public string Name { get; }
    }
}
