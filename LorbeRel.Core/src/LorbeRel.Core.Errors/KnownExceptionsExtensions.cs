/*
 * Supplies the default set of exceptions that crash reporting ignores, and a by-type-name check of
 * an exception against a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorbeRel.Core.Errors
{
    public static class KnownExceptionsExtensions
    {
        public static IEnumerable<KnownExceptions> DefaultCrashReportingIgnoredExceptions()
        {
            // By default only the two cancellation kinds are ignored.
            return new HashSet<KnownExceptions>
            {
                KnownExceptions.TaskCanceledException,
                KnownExceptions.OperationCanceledException
            };
        }

        public static bool IsKnown(this IEnumerable<KnownExceptions> knownExceptions, Exception exception)
        {
            // Compares the exact runtime type name, so a TaskCanceledException does not match an
            // OperationCanceledException entry. A null list or a null exception gives false.
            return exception != null && knownExceptions != null
                   && knownExceptions.Any(k => k.ToString() == exception.GetType().Name);
        }
    }
}
