namespace LorbeRel.Views.BreachScanner;

/// <summary>
/// Interaction logic for BreachScannerTabView.xaml
/// </summary>
public partial class BreachScannerTabView
{
    /// <summary>
    /// Loads the XAML: the page's monitoring toggle and the breaches found.
    /// </summary>
    public BreachScannerTabView() => InitializeComponent();
}
