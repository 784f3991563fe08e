// Stands in for the maker's network library (BrareVan.LorbeRel.Network): the address and provider this machine is seen
// with from outside, which the dashboard's IP and ISP tile shows.
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Network.Contracts.Insights
{
    public interface IIpInsightsService
    {
        /// <summary>Fails when the address can't be looked up.</summary>
        Task<IpInsights> GetInsights(CancellationToken cancellationToken = default);
    }
}
