using Caliburn.Micro;
using LorbeRel.ServiceProxy.SplitTunneling;

namespace LorbeRel.Application.ViewModels.Settings.SplitTunneling;

/// <summary>
/// The split tunnelling on/off settings item: it sets the service's split tunnelling.
/// </summary>
public class SplitTunnelingViewModel : Screen
{
    private readonly ISplitTunnelingProxy _splitTunnelingProxy;
    private bool _isEnabled;

    public SplitTunnelingViewModel(ISplitTunnelingProxy splitTunnelingProxy)
    {
        _splitTunnelingProxy = splitTunnelingProxy;
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (Set(ref _isEnabled, value))
            {
                _ = _splitTunnelingProxy.SetSplitTunnelingSettings(new SplitTunnelingSettingsProxy { SplitTunnelingEnabled = value });
            }
        }
    }
}
