using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// A settings item that turns one of the app's settings on or off: it reads the setting and stores each change; a
/// setting of the service's is then sent with the rest of what is stored beside it (its app list).
/// </summary>
public abstract class AppSettingToggleViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;
    private readonly Func<SettingsDto, bool> _read;
    private readonly Action<SettingsDto, bool> _write;
    private readonly Func<SettingsDto, Task> _send;

    protected AppSettingToggleViewModel(IAppSettingsManager appSettingsManager, Func<SettingsDto, bool> read, Action<SettingsDto, bool> write,
        Func<SettingsDto, Task> send = null)
    {
        _appSettingsManager = appSettingsManager;
        _read = read;
        _write = write;
        _send = send;
    }

    public bool IsEnabled
    {
        get => _read(_appSettingsManager.Get());
        set
        {
            _appSettingsManager.Save(settings => _write(settings, value));
            _ = _send?.Invoke(_appSettingsManager.Get());
            NotifyOfPropertyChange();
        }
    }
}
