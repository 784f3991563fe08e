// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler).
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks
{
    public interface IDeepLinkHandler
    {
        Task Process(DeepLink deepLinkAction, CancellationToken ct);
    }
}
