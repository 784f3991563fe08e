using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection.AllowIncomingConnectionsBlock;

/// <summary>
/// The "allow incoming connections" settings item.
/// </summary>
public class AllowIncomingConnectionViewModel : Screen
{
}
