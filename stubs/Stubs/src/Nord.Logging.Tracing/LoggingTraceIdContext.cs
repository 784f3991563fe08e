// Stands in for the maker's Nord.Logging.Tracing (LoggingTraceIdContext): a trace id carried along the async flow.
using System;
using System.Threading;

namespace Nord.Logging.Tracing
{
    public static class LoggingTraceIdContext
    {
        private static readonly AsyncLocal<string> _traceId = new AsyncLocal<string>();

        public static string TraceId => _traceId.Value;

        /// <summary>
        /// Starts a trace id for this flow unless one is set already.
        /// </summary>
        public static bool TrySet()
        {
            if (_traceId.Value != null)
            {
                return false;
            }

            _traceId.Value = Guid.NewGuid().ToString("N");
            return true;
        }
    }
}
