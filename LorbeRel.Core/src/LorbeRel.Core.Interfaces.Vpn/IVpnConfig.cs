/*
 * Declares a VPN adapter's name and description, and an asynchronous build of config text for a
 * connection.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Models.VpnProxy;

namespace LorbeRel.Core.Interfaces.Vpn
{
    public interface IVpnConfig
    {
        string AdapterDescription { get; }

        string AdapterName { get; }

        Task<string> Build(VpnConnectionProxy connection);
    }
}
