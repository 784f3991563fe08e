/*
 * Declares a yes-or-no decision on whether a given exception may be sent.
 */
using System;

namespace LorbeRel.Core.Interfaces.ErrorHandling
{
    public interface ICrashReportingLimiter
    {
        bool CanSend(Exception exception);
    }
}
