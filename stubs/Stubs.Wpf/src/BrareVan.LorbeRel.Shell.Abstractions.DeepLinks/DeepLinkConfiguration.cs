// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLinkConfiguration).
namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks
{
    public class DeepLinkConfiguration
    {
        /// <summary>
        /// Handle the link without checking where it came from.
        /// </summary>
        public bool IgnoreValidation { get; set; }
    }
}
