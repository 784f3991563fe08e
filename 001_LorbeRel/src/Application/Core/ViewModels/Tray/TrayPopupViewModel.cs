using Caliburn.Micro;

namespace LorbeRel.Application.Core.ViewModels.Tray;

/// <summary>
/// The tray popup's screen; the tray icon view activates it each time it builds the popup.
/// </summary>
public class TrayPopupViewModel : Screen
{
}
