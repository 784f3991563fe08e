/*
 * Declares an asynchronous read of an OpenVPN configuration, returned as a string.
 */
using System.Threading.Tasks;

namespace LorbeRel.Service.OpenVpn.Configs
{
    public interface IOpenVpnConfig
    {
        Task<string> Read();
    }
}
