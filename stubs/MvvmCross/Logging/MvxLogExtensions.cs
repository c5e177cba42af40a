// Stands in for MvvmCross's logging: the level-named helpers over IMvxLog.Log.
using System;

namespace MvvmCross.Logging
{
    public static class MvxLogExtensions
    {
        public static void Trace(this IMvxLog log, string message, params object[] args) => Write(log, MvxLogLevel.Trace, message, null, args);

        public static void Debug(this IMvxLog log, string message, params object[] args) => Write(log, MvxLogLevel.Debug, message, null, args);

        public static void Info(this IMvxLog log, string message, params object[] args) => Write(log, MvxLogLevel.Info, message, null, args);

        public static void InfoFormat(this IMvxLog log, string message, params object[] args) => Write(log, MvxLogLevel.Info, message, null, args);

        public static void InfoException(this IMvxLog log, string message, Exception exception, params object[] args) => Write(log, MvxLogLevel.Info, message, exception, args);

        public static void Warn(this IMvxLog log, string message, params object[] args) => Write(log, MvxLogLevel.Warn, message, null, args);

        public static void Error(this IMvxLog log, string message, params object[] args) => Write(log, MvxLogLevel.Error, message, null, args);

        public static void ErrorException(this IMvxLog log, string message, Exception exception, params object[] args) => Write(log, MvxLogLevel.Error, message, exception, args);

        public static void Error(this IMvxLog log, Exception exception, string message, params object[] args) => Write(log, MvxLogLevel.Error, message, exception, args);

        /// <summary>
        /// Every helper calls Log without first checking that its level is enabled, a check
        /// MvvmCross's helpers make before logging.
        /// </summary>
        private static void Write(IMvxLog log, MvxLogLevel level, string message, Exception exception, object[] args)
            => log.Log(level, () => message, exception, args);
    }
}
