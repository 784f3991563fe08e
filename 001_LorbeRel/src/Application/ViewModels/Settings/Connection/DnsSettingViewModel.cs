using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The custom DNS settings item.
/// </summary>
public class DnsSettingViewModel : Screen
{
}
