using LorbeRel.Application.Common;
using LorbeRel.Core.Interfaces.Shell;
using Microsoft.Extensions.Configuration;

namespace LorbeRel.Application.ViewModels.DashboardOld.Meshnet;

/// <summary>
/// The meshnet feature list; LearnMore opens the "MeshnetPageUrl" page.
/// </summary>
public class FeatureListViewModel : LearnMoreViewModel
{
    public FeatureListViewModel(IBrowser browser, IConfiguration configuration)
        : base(browser, configuration.PageAddress("MeshnetPageUrl", "meshnet"))
    {
    }
}
