using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.LeapOnboarding.Steps;

/// <summary>
/// The "ReadyToConnect" step of the LeapOnboarding flow.
/// </summary>
public class ReadyToConnectViewModel : Screen
{
}
