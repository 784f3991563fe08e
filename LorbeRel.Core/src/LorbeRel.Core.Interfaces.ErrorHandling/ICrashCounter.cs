/*
 * Declares mapping an exception to an integer count.
 */
using System;

namespace LorbeRel.Core.Interfaces.ErrorHandling
{
    public interface ICrashCounter
    {
        int Count(Exception exception);
    }
}
