using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.Shell;

/// <summary>
/// The main screen's tabs, one active at a time; notification previews hold back while the tray's notification list
/// is shown.
/// </summary>
public class MainScreenTabViewModel : Conductor<IMainScreenTab>.Collection.OneActive
{
    private bool _notificationListTrayShown;

    public bool NotificationListTrayShown
    {
        get => _notificationListTrayShown;
        set => Set(ref _notificationListTrayShown, value);
    }
}
