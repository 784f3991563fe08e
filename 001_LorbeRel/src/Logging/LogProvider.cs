/*
 * Hands out ILog wrappers over NLog loggers, named either by the caller or after the class that
 * calls.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using LorbeRel.Logging.Abstractions;

namespace LorbeRel.Logging
{
    public static class LogProvider
    {
        /// <summary>
        /// A logger named after the class that calls this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetCurrentClassLogger()
        {
            // Frame 1 is this method's caller, and NoInlining keeps this method as its own frame
            // so that skip is right; with no method or type found the name falls back to LorbeRel.
            var type = new StackFrame(1, false).GetMethod()?.DeclaringType;
            return GetLogger(type?.FullName ?? "LorbeRel");
        }

        public static ILog GetLogger(string name) => new AppLog(NLog.LogManager.GetLogger(name));
    }
}
