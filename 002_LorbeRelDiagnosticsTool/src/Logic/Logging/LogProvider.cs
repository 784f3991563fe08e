using System.Diagnostics;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using LogManager = NLog.LogManager;

namespace LorbeRel.DiagnosticsTool.Logic.Logging
{
    /// <summary>
    /// Hands out loggers named after the calling class, written through NLog.
    /// </summary>
    public static class LogProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetCurrentClassLogger()
        {
            var caller = new StackFrame(1, false).GetMethod()?.DeclaringType;
            return new NLogLog(LogManager.GetLogger(caller?.FullName ?? "LorbeRel.DiagnosticsTool"));
        }
    }
}
