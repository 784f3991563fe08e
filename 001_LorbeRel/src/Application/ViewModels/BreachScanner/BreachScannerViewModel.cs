using System.Windows.Controls;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.BreachScanner;

/// <summary>
/// The breach scanner page, the dark web monitor under its older name: whether scanning is on, its toggle, and the
/// breaches found, read each time it opens.
/// </summary>
public class BreachScannerViewModel : Screen, IMainScreenTab
{
    private readonly IDarkWebMonitor _monitor;

    public BreachScannerViewModel(IDarkWebMonitor monitor)
    {
        _monitor = monitor;
    }

    public bool Available => true;

    public Dock Docking => Dock.Top;

    public BindableCollection<BreachScannerBreach> Breaches { get; } = new();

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
        Breaches.Clear();
        Breaches.AddRange(_monitor.Leaks.Select(leak => new BreachScannerBreach { Description = leak }));
        NotifyOfPropertyChange(nameof(IsEnabled));
        return base.OnActivateAsync(cancellationToken);
    }
}
