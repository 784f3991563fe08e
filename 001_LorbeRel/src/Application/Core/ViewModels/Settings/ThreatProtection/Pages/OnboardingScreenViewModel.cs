using LorbeRel.Application.Common;
using LorbeRel.Core.Interfaces.Shell;
using Microsoft.Extensions.Configuration;

namespace LorbeRel.Application.Core.ViewModels.Settings.ThreatProtection.Pages;

/// <summary>
/// The threat protection settings' onboarding screen; LearnMore opens the "ThreatProtectionPageUrl" page.
/// </summary>
public class OnboardingScreenViewModel : LearnMoreViewModel
{
    public OnboardingScreenViewModel(IBrowser browser, IConfiguration configuration)
        : base(browser, configuration.PageAddress("ThreatProtectionPageUrl", "threat-protection"))
    {
    }
}
