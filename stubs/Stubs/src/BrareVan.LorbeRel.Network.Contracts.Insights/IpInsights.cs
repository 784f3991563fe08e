// Stands in for the maker's network library (BrareVan.LorbeRel.Network): what the IP look-up answers.
namespace BrareVan.LorbeRel.Network.Contracts.Insights
{
    public class IpInsights
    {
        public string Ip { get; set; }

        public string Isp { get; set; }
    }
}
