using LorbeRel.Application.Common;
using LorbeRel.Core.Interfaces.Shell;
using Microsoft.Extensions.Configuration;

namespace LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;

/// <summary>
/// The threat protection onboarding page; LearnMore opens the "ThreatProtectionPageUrl" page.
/// </summary>
public class ThreatProtectionOnboardingViewModel : LearnMoreViewModel
{
    public ThreatProtectionOnboardingViewModel(IBrowser browser, IConfiguration configuration)
        : base(browser, configuration.PageAddress("ThreatProtectionPageUrl", "threat-protection"))
    {
    }
}
