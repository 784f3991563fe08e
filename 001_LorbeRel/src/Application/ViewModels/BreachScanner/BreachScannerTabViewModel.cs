using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.BreachScanner;

/// <summary>
/// The breach scanner page's tab: the breaches found and the page whose toggle turns monitoring on or off.
/// </summary>
public class BreachScannerTabViewModel
{
    public BreachScannerTabViewModel(BreachScannerViewModel page)
    {
        Page = page;
    }

    public BreachScannerViewModel Page { get; }

    public BindableCollection<BreachScannerBreach> Breaches => Page.Breaches;
}
