/*
 * Throws ArgumentNullException with the given parameter name when the value is null.
 */
using System;

namespace LorbeRel.Shared
{
    public static class Guard
    {
        public static void NotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
