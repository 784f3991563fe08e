using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.LeapOnboarding.Steps;

/// <summary>
/// The "ChooseSpecificLocation" step of the LeapOnboarding flow.
/// </summary>
public class ChooseSpecificLocationViewModel : Screen
{
}
