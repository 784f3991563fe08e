using System.Windows.Controls;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.DarkWebMonitor;

/// <summary>
/// A page of the dark web monitor (its own page and the breach scanner, its older name): whether monitoring is on,
/// its toggle, and the leaks found, read each time the page opens.
/// </summary>
public abstract class LeaksPageViewModel<TLeak> : Screen, IMainScreenTab
{
    private readonly IDarkWebMonitor _monitor;
    private readonly Func<string, TLeak> _toLeak;

    protected LeaksPageViewModel(IDarkWebMonitor monitor, Func<string, TLeak> toLeak)
    {
        _monitor = monitor;
        _toLeak = toLeak;
    }

    public bool Available => true;

    public Dock Docking => Dock.Top;

    protected BindableCollection<TLeak> Found { get; } = new();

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
        Found.Clear();
        Found.AddRange(_monitor.Leaks.Select(_toLeak));
        NotifyOfPropertyChange(nameof(IsEnabled));
        return base.OnActivateAsync(cancellationToken);
    }
}
