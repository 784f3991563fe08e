/*
 * Gives ILog one-call helpers per level, each forwarding to ILog.Log with the matching LogLevel.
 */
using System;

namespace LorbeRel.Core.Abstract.Log.Logging
{
    public static class LogExtensions
    {
        /// <summary>
        /// No helpers exist for Trace or Fatal; call Log directly for those levels.
        /// </summary>
        public static void Debug(this ILog log, string message) => log.Log(LogLevel.Debug, message);

        public static void Info(this ILog log, string message) => log.Log(LogLevel.Info, message);

        public static void Warn(this ILog log, string message) => log.Log(LogLevel.Warn, message);

        public static void Error(this ILog log, string message) => log.Log(LogLevel.Error, message);

        /// <summary>
        /// Same as ErrorException; both pass the exception along at Error level.
        /// </summary>
        public static void Error(this ILog log, string message, Exception exception) => log.Log(LogLevel.Error, message, exception);

        public static void ErrorException(this ILog log, string message, Exception exception) => log.Log(LogLevel.Error, message, exception);

        public static void WarnException(this ILog log, string message, Exception exception) => log.Log(LogLevel.Warn, message, exception);
    }
}
