using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Tray;

namespace LorbeRel.Application.Core.ViewModels.Shell;

/// <summary>
/// The main window's view model: it holds the active screen and asks its view to come to the front
/// when the app is asked to show the shell.
/// </summary>
public class ShellViewModel : Conductor<object>
{
    private bool _isInForeground;
    private object? _trayIcon;

    public ShellViewModel(IEventFacade eventFacade)
    {
        eventFacade.Subscribe<ShowShell>(OnShowShell);
    }

    public event EventHandler? ShowViewRequested;

    public bool IsInForeground
    {
        get => _isInForeground;
        set => Set(ref _isInForeground, value);
    }

    public object? TrayIcon
    {
        get => _trayIcon;
        set => Set(ref _trayIcon, value);
    }

    private Task OnShowShell(ShowShell notification, CancellationToken cancellationToken)
    {
        ShowViewRequested?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }
}
