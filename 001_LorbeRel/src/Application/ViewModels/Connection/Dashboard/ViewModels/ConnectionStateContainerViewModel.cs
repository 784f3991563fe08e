using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

/// <summary>
/// The dashboard's connection state tile; its view binds nothing yet.
/// </summary>
public class ConnectionStateContainerViewModel : Screen
{
}
