/*
 * Declares sending an exception, optionally with metadata. By default the exception is marked as
 * handled and is also sent to analytics.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorbeRel.Core.Interfaces.ErrorHandling
{
    public interface ICrashReporting
    {
        Task SendException(Exception exception, bool isHandled = true, bool sendToAnalytics = true);

        Task SendException(Exception exception, IDictionary<string, object> metadata, bool isHandled = true, bool sendToAnalytics = true);
    }
}
