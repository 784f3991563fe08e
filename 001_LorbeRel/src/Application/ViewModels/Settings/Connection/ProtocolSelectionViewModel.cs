using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The VPN protocol settings item.
/// </summary>
public class ProtocolSelectionViewModel : Screen
{
}
