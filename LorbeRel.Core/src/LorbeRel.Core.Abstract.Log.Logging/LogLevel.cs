/*
 * Log severities in rising order, from Trace to Fatal.
 */
namespace LorbeRel.Core.Abstract.Log.Logging
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}
