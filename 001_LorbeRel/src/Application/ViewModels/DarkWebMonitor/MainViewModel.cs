using System.Windows.Controls;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Core.Models.DarkWebMonitor;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.DarkWebMonitor;

/// <summary>
/// The dark web monitor page: whether monitoring is on, its toggle, and the leaks found, read each time it opens.
/// </summary>
public class MainViewModel : Screen, IMainScreenTab
{
    private readonly IDarkWebMonitor _monitor;

    public MainViewModel(IDarkWebMonitor monitor)
    {
        _monitor = monitor;
    }

    public bool Available => true;

    public Dock Docking => Dock.Top;

    public BindableCollection<DarkWebMonitorBreach> Leaks { get; } = new();

    public bool IsEnabled
    {
        get => _monitor.IsEnabled;
        set => _ = SetEnabled(value);
    }

    private async Task SetEnabled(bool enabled)
    {
        await _monitor.SetEnabled(enabled);
        NotifyOfPropertyChange(nameof(IsEnabled));
    }

    protected override Task OnActivateAsync(CancellationToken cancellationToken)
    {
        Leaks.Clear();
        Leaks.AddRange(_monitor.Leaks.Select(leak => new DarkWebMonitorBreach { Description = leak }));
        NotifyOfPropertyChange(nameof(IsEnabled));
        return base.OnActivateAsync(cancellationToken);
    }
}
