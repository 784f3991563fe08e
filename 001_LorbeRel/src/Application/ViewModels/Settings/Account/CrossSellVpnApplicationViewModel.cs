using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Account;

/// <summary>
/// The account page's offer of the VPN app for other devices.
/// </summary>
public class CrossSellVpnApplicationViewModel : Screen
{
}
