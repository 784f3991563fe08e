/*
 * Declares a synchronous send of an exception with metadata and a handled flag.
 */
using System;
using System.Collections.Generic;

namespace LorbeRel.Core.Interfaces.ErrorHandling
{
    public interface ICrashReportingClient
    {
        void Send(Exception exception, IDictionary<string, object> metadata, bool isHandled);
    }
}
