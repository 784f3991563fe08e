using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.LeapOnboarding.Steps;

/// <summary>
/// The "Connection" step of the LeapOnboarding flow.
/// </summary>
public class ConnectionViewModel : Screen
{
}
