using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.OnboardingPromotional.Steps;

/// <summary>
/// The "Connection" step of the OnboardingPromotional flow.
/// </summary>
public class ConnectionViewModel : Screen
{
}
