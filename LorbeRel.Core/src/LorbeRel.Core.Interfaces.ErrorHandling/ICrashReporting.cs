using System;
using System.Collections.Generic;

namespace LorbeRel.Core.Interfaces.ErrorHandling
{
    public interface ICrashReporting
    {
        void SendException(Exception exception, bool isHandled = true, bool sendToAnalytics = true);

        void SendException(Exception exception, IDictionary<string, object> metadata, bool isHandled = true, bool sendToAnalytics = true);
    }
}
