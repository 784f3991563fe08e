using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Servers.Recents;

/// <summary>
/// The dashboard's recents tile; its view binds nothing yet.
/// </summary>
public class LeapRecentsViewModel : Screen
{
}
