/*
 * Adapts Caliburn.Micro's ILog to an NLog Logger. Info and warning messages are formatted before
 * logging, and errors pass the exception on as is.
 */
using System;
using Caliburn.Micro;
using NLog;

namespace LorbeRel.DiagnosticsTool.Logic.Logging
{
    /// <summary>
    /// Caliburn's logger interface written through NLog.
    /// </summary>
    public class NLogLog : ILog
    {
        private readonly Logger _logger;

        public NLogLog(Logger logger)
        {
            _logger = logger;
        }

        public void Info(string format, params object[] args)
        {
            _logger.Info(Format(format, args));
        }

        public void Warn(string format, params object[] args)
        {
            _logger.Warn(Format(format, args));
        }

        public void Error(Exception exception)
        {
            _logger.Error(exception);
        }

        private static string Format(string format, object[] args)
        {
            // Without arguments the text is logged unchanged, so a message holding braces, such as
            // an interpolated path, never reaches string.Format and cannot cause a
            // FormatException.
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
