using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Dashboard;

/// <summary>
/// The title of the dashboard's statistics group (Views.Dashboard.StatisticsGroupTitleView).
/// </summary>
public class StatisticsGroupTitleViewModel : Screen
{
}
