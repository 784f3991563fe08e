using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The trusted Wi-Fi networks settings item.
/// </summary>
public class TrustedWifiViewModel : Screen
{
}
