using System;
using System.Diagnostics;

namespace Elteza.Metrics.Logging
{
    public enum LogCategory
    {
        Debug,
        Metrics
    }

    public enum LogSeverity
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// Writes one entry to the trace listeners, tagged with its category and severity.
    /// </summary>
    public static class LogHelper
    {
        public static void WriteEntry(LogCategory category, string message, LogSeverity severity)
            => Trace.WriteLine($"{DateTime.Now:O} [{category}] [{severity}] {message}");
    }
}
