// Stand-in for Melranex.LibNudler (generated fallback domains): it makes a few names for the day
// under .localhost, so they point at this machine.
using System;
using System.Collections.Generic;

namespace Melranex.LibNudler
{
    public class NudlerGenerator
    {
        public IEnumerable<string> Generate(string seed)
        {
            var day = DateTime.UtcNow.ToString("yyyyMMdd");
            for (var i = 0; i < 3; i++)
            {
                var hash = (uint)(seed + day + i).GetHashCode();
                yield return $"n{hash:x8}.localhost";
            }
        }
    }
}
