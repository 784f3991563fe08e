using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace LorbeRel.Infrastructure.Windows.WindowsRegistry
{
    /// <summary>
    /// The security ids of the users whose hives are loaded under HKEY_USERS.
    /// </summary>
    public class WindowsUserRepository : IWindowsUserRepository
    {
        public IEnumerable<string> GetAllWindowsUsersSIDs()
        {
            return Registry.Users.GetSubKeyNames()
                .Where(name => name.StartsWith("S-1-5-21", StringComparison.OrdinalIgnoreCase) && !name.EndsWith("_Classes", StringComparison.OrdinalIgnoreCase))
                .ToList();
        }
    }
}
