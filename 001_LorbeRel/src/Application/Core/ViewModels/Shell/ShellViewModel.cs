using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Core.Models.Application;

namespace LorbeRel.Application.Core.ViewModels.Shell;

/// <summary>
/// The main window's view model: it holds the active screen and asks its view to come to the front
/// when the app is asked to show the shell; it dims while the window manager shows a dialog over it.
/// It shows the main screen's tabs and holds the tray icon for the app's life.
/// </summary>
public class ShellViewModel : Conductor<object>, IShellViewModel
{
    private bool _isInForeground;
    private bool _showOverlayColor;
    private readonly MainScreenTabViewModel _mainScreenTab;
    private object? _trayIcon;

    public ShellViewModel(IEventFacade eventFacade, IAppWindowManager windowManager, MainScreenTabViewModel mainScreenTab, TrayIconViewModel trayIcon)
    {
        _mainScreenTab = mainScreenTab;
        TrayIcon = trayIcon;
        eventFacade.Subscribe<ShowShell>(OnShowShell);
        windowManager.WindowShown += OnWindowShown;
    }

    public event EventHandler? ShowViewRequested;

    public bool IsInForeground
    {
        get => _isInForeground;
        set => Set(ref _isInForeground, value);
    }

    public bool ShowOverlayColor
    {
        get => _showOverlayColor;
        private set => Set(ref _showOverlayColor, value);
    }

    public object? TrayIcon
    {
        get => _trayIcon;
        set => Set(ref _trayIcon, value);
    }

    public bool IsMainViewActive() => IsInForeground;

    protected override async Task OnInitializeAsync(CancellationToken cancellationToken)
    {
        await base.OnInitializeAsync(cancellationToken);
        await ActivateItemAsync(_mainScreenTab, cancellationToken);
    }

    private void OnWindowShown(object? sender, WindowShownEventArgs e) => ShowOverlayColor = e.ShouldShowOverlay;

    private Task OnShowShell(ShowShell notification, CancellationToken cancellationToken)
    {
        ShowViewRequested?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }
}
