// Stands in for Liberation.Diagnostics.NetworkFlush (the maker's diagnostics library): resets the
// machine's network state with the operating system's own commands.
using System.Diagnostics;

namespace Liberation.Diagnostics
{
    public class NetworkFlush
    {
        private static readonly string[][] Commands =
        {
            new[] { "ipconfig", "/flushdns" },
            new[] { "ipconfig", "/release" },
            new[] { "ipconfig", "/renew" },
            new[] { "netsh", "winsock reset" },
            new[] { "netsh", "int ip reset" }
        };

        public void Execute()
        {
            foreach (var command in Commands)
            {
                using (var process = Process.Start(new ProcessStartInfo(command[0], command[1])
                       {
                           UseShellExecute = false,
                           CreateNoWindow = true
                       }))
                {
                    process?.WaitForExit();
                }
            }
        }
    }
}
