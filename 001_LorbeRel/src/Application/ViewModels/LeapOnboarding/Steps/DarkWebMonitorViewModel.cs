using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.LeapOnboarding.Steps;

/// <summary>
/// The "DarkWebMonitor" step of the LeapOnboarding flow.
/// </summary>
public class DarkWebMonitorViewModel : Screen
{
}
