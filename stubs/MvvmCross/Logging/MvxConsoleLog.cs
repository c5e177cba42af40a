// Stands in for MvvmCross's default log provider: writes each entry to the console.
using System;
using System.Globalization;

namespace MvvmCross.Logging
{
    internal sealed class MvxConsoleLogProvider : IMvxLogProvider
    {
        public IMvxLog GetLogFor(Type type) => new MvxConsoleLog(type?.Name);

        public IMvxLog GetLogFor(string name) => new MvxConsoleLog(name);
    }

    internal sealed class MvxConsoleLog : IMvxLog
    {
        private static readonly object WriteLock = new object();
        private readonly string name;

        public MvxConsoleLog(string name)
        {
            this.name = name ?? "Mvx";
        }

        public bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters)
        {
            // A null messageFunc is the check for whether a level is enabled: this stub answers
            // true for every level and writes every entry, where MvvmCross's providers answer by
            // their configured level.
            if (messageFunc == null)
                return true;
            var message = messageFunc();
            if (formatParameters != null && formatParameters.Length > 0)
            {
                try
                {
                    message = string.Format(CultureInfo.InvariantCulture, message, formatParameters);
                }
                catch (FormatException)
                {
                    message = message + " " + string.Join(", ", formatParameters);
                }
            }
            var line = $"{DateTime.Now:HH:mm:ss.fff} [{logLevel}] {name}: {message}";
            lock (WriteLock)
            {
                Console.WriteLine(exception == null ? line : line + Environment.NewLine + exception);
            }
            return true;
        }

        // Used where the framework itself has to report a failure nobody awaits.
        internal static void Report(string message, Exception exception)
        {
            if (Mvx.IoCProvider.TryResolve<IMvxLog>(out var log))
                log.ErrorException(message, exception);
            else
                new MvxConsoleLog("Mvx").Log(MvxLogLevel.Error, () => message, exception);
        }
    }
}
