/*
 * Declares the single logging entry point: a level, a message and an optional exception.
 */
using System;

namespace LorbeRel.Core.Abstract.Log.Logging
{
    public interface ILog
    {
        void Log(LogLevel level, string message, Exception exception = null);
    }
}
