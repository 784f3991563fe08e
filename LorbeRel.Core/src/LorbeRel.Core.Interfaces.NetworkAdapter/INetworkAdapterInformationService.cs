/*
 * Declares an asynchronous lookup of the main network adapter's name and its IPv4 and IPv6
 * addresses.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Models.NetworkAdapter;

namespace LorbeRel.Core.Interfaces.NetworkAdapter
{
    public interface INetworkAdapterInformationService
    {
        Task<NetworkAdapterInformation> GetMainNetworkAdapterInformation();
    }
}
