/*
 * Declares an asynchronous read of an OpenVPN configuration template as text.
 */
using System.Threading.Tasks;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate
{
    public interface IOpenVpnConfigTemplate
    {
        Task<string> Read();
    }
}
