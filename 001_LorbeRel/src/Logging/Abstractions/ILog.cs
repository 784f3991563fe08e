/*
 * The logging calls the app's classes use, from debug to fatal; only the error calls take an
 * exception, and in Error it is optional.
 */
using System;

namespace LorbeRel.Logging.Abstractions
{
    public interface ILog
    {
        void Debug(string message);

        void Info(string message);

        void Warn(string message);

        void Error(string message, Exception exception = null);

        void ErrorException(string message, Exception exception);

        void Fatal(Exception exception, string message);
    }
}
