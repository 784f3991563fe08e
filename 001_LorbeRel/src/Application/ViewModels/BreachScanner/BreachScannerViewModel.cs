using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.DarkWebMonitor;

namespace LorbeRel.Application.ViewModels.BreachScanner;

/// <summary>
/// The breach scanner page, the dark web monitor under its older name.
/// </summary>
public class BreachScannerViewModel : LeaksPageViewModel<BreachScannerBreach>
{
    public BreachScannerViewModel(IDarkWebMonitor monitor)
        : base(monitor, leak => new BreachScannerBreach { Description = leak })
    {
        BreachScannerTabViewModel = new BreachScannerTabViewModel(this);
    }

    public BreachScannerTabViewModel BreachScannerTabViewModel { get; }

    public BindableCollection<BreachScannerBreach> Breaches => Found;
}
