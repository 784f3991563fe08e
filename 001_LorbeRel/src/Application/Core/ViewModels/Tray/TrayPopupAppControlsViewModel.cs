using Caliburn.Micro;

namespace LorbeRel.Application.Core.ViewModels.Tray;

/// <summary>
/// The app controls of the tray popup, one instance shared by every popup built.
/// </summary>
public class TrayPopupAppControlsViewModel : PropertyChangedBase
{
}
