using System.IO;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;

namespace LorbeRel.Application.ViewModels.Settings.SplitTunneling;

/// <summary>
/// The split tunnelling selected apps settings item: the apps split tunnelling applies to, kept in the app's
/// settings; each change is sent to the service with the rest of the split tunnelling settings.
/// </summary>
public class SelectedAppsViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;
    private readonly ISplitTunnelingProxy _splitTunnelingProxy;

    public SelectedAppsViewModel(IAppSettingsManager appSettingsManager, ISplitTunnelingProxy splitTunnelingProxy)
    {
        _appSettingsManager = appSettingsManager;
        _splitTunnelingProxy = splitTunnelingProxy;
        Apps = new BindableCollection<AppInfoProxy>(appSettingsManager.Get().SplitTunneling.Apps);
    }

    public BindableCollection<AppInfoProxy> Apps { get; }

    /// <summary>The path of the program to add.</summary>
    public string NewAppPath { get; set; } = string.Empty;

    public AppInfoProxy SelectedApp { get; set; }

    public void AddApp()
    {
        if (string.IsNullOrWhiteSpace(NewAppPath) || Apps.Any(app => app.Path == NewAppPath))
        {
            return;
        }

        Apps.Add(new AppInfoProxy { Path = NewAppPath, Name = Path.GetFileNameWithoutExtension(NewAppPath) });
        Store();
    }

    public void RemoveApp()
    {
        if (SelectedApp != null && Apps.Remove(SelectedApp))
        {
            Store();
        }
    }

    private void Store()
    {
        _appSettingsManager.Save(settings => settings.SplitTunneling.Apps = Apps.ToList());
        _ = _splitTunnelingProxy.SetSplitTunnelingSettings(_appSettingsManager.Get().SplitTunneling);
    }
}
