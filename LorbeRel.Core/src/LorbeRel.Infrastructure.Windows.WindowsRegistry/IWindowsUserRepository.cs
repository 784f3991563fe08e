/*
 * An abstraction that lists the security ids of Windows users as strings.
 */
using System.Collections.Generic;

namespace LorbeRel.Infrastructure.Windows.WindowsRegistry
{
    public interface IWindowsUserRepository
    {
        IEnumerable<string> GetAllWindowsUsersSIDs();
    }
}
