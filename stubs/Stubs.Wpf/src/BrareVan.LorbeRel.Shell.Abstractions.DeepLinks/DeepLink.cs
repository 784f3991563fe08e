// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink): a lorberel:// link.
using System;
using System.Web;

namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks
{
    public class DeepLink
    {
        public DeepLink(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }

        /// <summary>
        /// The link's action: its host part, e.g. "connect" in lorberel://connect.
        /// </summary>
        public string Action => Uri.Authority;

        public string GetFirstParameter(string name) => HttpUtility.ParseQueryString(Uri.Query).GetValues(name)?[0];
    }
}
