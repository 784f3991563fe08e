/*
 * Adapts the application's ILog to NLog by forwarding each call to the wrapped NLog logger.
 */
using System;
using LorbeRel.Core.Abstract.Log.Logging;

namespace LorbeRel.Logging
{
    /// <summary>
    /// ILog written on an NLog logger.
    /// </summary>
    public sealed class NLogLog : ILog
    {
        private readonly NLog.ILogger _logger;

        public NLogLog(NLog.ILogger logger)
        {
            _logger = logger;
        }

        public void Log(LogLevel level, string message, Exception exception = null)
        {
            // The level is mapped by ordinal, so LogLevel's numbers must match NLog's: 0 for Trace
            // through 5 for Fatal, and 6 for Off.
            _logger.Log(NLog.LogLevel.FromOrdinal((int)level), exception, message);
        }
    }
}
