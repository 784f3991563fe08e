// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration): the analytics
// names a settings group reports.
namespace BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration
{
    public class GroupAnalytics
    {
        public string OnShow { get; set; }
    }
}
