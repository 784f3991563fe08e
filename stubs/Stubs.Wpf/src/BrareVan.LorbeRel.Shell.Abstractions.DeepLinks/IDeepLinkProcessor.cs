// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks): hands a link to the handler mapped to its action.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks
{
    public interface IDeepLinkProcessor
    {
        /// <summary>
        /// False when no handler is mapped to the link's action.
        /// </summary>
        Task<bool> Process(Uri uri, CancellationToken ct = default);
    }
}
