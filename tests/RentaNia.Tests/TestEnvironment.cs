using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using MvvmCross.Logging;
using Xunit;

// The app's IoC container, settings and server clients are process-wide, as on a phone: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RentaNia.Tests
{
    /// <summary>
    /// Points the app's data folder (preferences, secure storage, outbox) at a fresh temp folder
    /// before any test runs, and gives tests a log that keeps what was written.
    /// </summary>
    public static class TestEnvironment
    {
        public static string DataFolder { get; private set; }

        [ModuleInitializer]
        public static void Initialize()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "rentania-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("RENTANIA_DATA", DataFolder);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(DataFolder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public class TestLog : IMvxLog
    {
        public List<string> Entries { get; } = new List<string>();

        public bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters)
        {
            lock (Entries)
                Entries.Add($"{logLevel}: {messageFunc?.Invoke()} {exception?.Message}");
            return true;
        }
    }
}
