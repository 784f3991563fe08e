/*
 * Keeps the trusted network names in a bindable list, seeded from the stored settings, and
 * overwrites the stored list with a copy after each change. The parameterless methods act on the
 * bound entry and selection.
 */
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The trusted Wi-Fi networks settings item: the networks the user trusts, kept in the app's settings.
/// </summary>
public class TrustedWifiViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public TrustedWifiViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
        Networks = new BindableCollection<string>(appSettingsManager.Get().TrustedNetworks);
    }

    public BindableCollection<string> Networks { get; }

    public string NewNetwork { get; set; } = string.Empty;

    public string SelectedNetwork { get; set; }

    public void AddNetwork() => AddNetwork(NewNetwork);

    public void RemoveNetwork() => RemoveNetwork(SelectedNetwork);

    public void AddNetwork(string name)
    {
        // Blank names and names already listed are ignored; the match is exact and case-sensitive,
        // so "Home" and "home" can both be kept.
        if (string.IsNullOrWhiteSpace(name) || Networks.Contains(name))
        {
            return;
        }

        Networks.Add(name);
        _appSettingsManager.Save(settings => settings.TrustedNetworks = Networks.ToList());
    }

    public void RemoveNetwork(string name)
    {
        // Remove returns false for a name not in the list, so nothing is saved then.
        if (Networks.Remove(name))
        {
            _appSettingsManager.Save(settings => settings.TrustedNetworks = Networks.ToList());
        }
    }
}
