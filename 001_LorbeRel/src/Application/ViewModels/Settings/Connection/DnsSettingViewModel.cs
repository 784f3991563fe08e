/*
 * Keeps the custom DNS addresses in a bindable list, seeded from the stored settings, and writes
 * the whole list back to the settings after each add or remove. The parameterless add and remove
 * act on the bound entry and selection by forwarding to the overloads.
 */
using System.Net;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The custom DNS settings item: the DNS server addresses the user set, kept in the app's settings; only IP
/// addresses are taken.
/// </summary>
public class DnsSettingViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public DnsSettingViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
        Addresses = new BindableCollection<string>(appSettingsManager.Get().CustomDns);
    }

    public BindableCollection<string> Addresses { get; }

    public string NewAddress { get; set; } = string.Empty;

    public string SelectedAddress { get; set; }

    public void AddAddress() => AddAddress(NewAddress);

    public void RemoveAddress() => RemoveAddress(SelectedAddress);

    public bool AddAddress(string address)
    {
        if (!IPAddress.TryParse(address, out _) || Addresses.Contains(address))
        {
            return false;
        }

        Addresses.Add(address);
        // The stored list is replaced with a copy of the whole collection.
        _appSettingsManager.Save(settings => settings.CustomDns = Addresses.ToList());
        return true;
    }

    public void RemoveAddress(string address)
    {
        if (Addresses.Remove(address))
        {
            _appSettingsManager.Save(settings => settings.CustomDns = Addresses.ToList());
        }
    }
}
