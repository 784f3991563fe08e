/*
 * Declares an asynchronous read of a list of address strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorbeRel.Core.Interfaces.Settings
{
    public interface IDnsHosts
    {
        Task<IEnumerable<string>> Addresses();
    }
}
