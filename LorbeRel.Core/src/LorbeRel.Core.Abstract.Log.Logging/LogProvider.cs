/*
 * Creates ILog instances backed by NLog loggers, named either explicitly or after the calling
 * class.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using LorbeRel.Logging;

namespace LorbeRel.Core.Abstract.Log.Logging
{
    public static class LogProvider
    {
        public static ILog GetLogger(string name)
        {
            return new NLogLog(NLog.LogManager.GetLogger(name));
        }

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so frame 1 is the caller whose type
        /// names the logger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetCurrentClassLogger()
        {
            var type = new StackFrame(1, false).GetMethod()?.DeclaringType;
            // Falls back to the name "Program" when no declaring type is found.
            return GetLogger(type?.FullName ?? "Program");
        }
    }
}
