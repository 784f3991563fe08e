// Stands in for the maker's IPC library (BrareVan.Communication.Ipc.Annotations.Logging.IpcLogger): where IPC log lines go.
using System;

namespace BrareVan.Communication.Ipc.Annotations.Logging
{
    public static class IpcLogger
    {
        private static Action<string, LogLevel, Exception> _sink;
        private static LogLevel _level = LogLevel.None;

        public static void Setup(Action<string, LogLevel, Exception> sink, LogLevel level)
        {
            _sink = sink;
            _level = level;
        }

        public static void Log(string line, LogLevel level, Exception exception = null)
        {
            if (level >= _level && level != LogLevel.None)
            {
                _sink?.Invoke(line, level, exception);
            }
        }
    }
}
