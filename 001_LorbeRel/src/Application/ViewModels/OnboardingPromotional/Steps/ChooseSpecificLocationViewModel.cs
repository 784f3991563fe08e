using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.OnboardingPromotional.Steps;

/// <summary>
/// The "ChooseSpecificLocation" step of the OnboardingPromotional flow.
/// </summary>
public class ChooseSpecificLocationViewModel : Screen
{
}
