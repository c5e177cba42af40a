using System;
using System.Diagnostics;
using System.IO;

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
    /// Writes one entry to the trace listeners, tagged with its category and severity, and appends
    /// it to the log file in the _logs folder of the app's files folder (the personal folder, as
    /// LocalStorageHelper names it), which the log mail attaches.
    /// </summary>
    public static class LogHelper
    {
        public static void WriteEntry(LogCategory category, string message, LogSeverity severity)
        {
            var entry = $"{DateTime.Now:O} [{category}] [{severity}] {message}";
            Trace.WriteLine(entry);
            var folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "_logs"));
            File.AppendAllText(Path.Combine(folder.FullName, "log.txt"), entry + Environment.NewLine);
        }
    }
}
