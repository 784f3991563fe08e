using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Dashboard;

/// <summary>
/// The older dashboard tab of the main zone; its view binds nothing yet.
/// </summary>
public class DashboardOldContainerViewModel : Screen
{
}
