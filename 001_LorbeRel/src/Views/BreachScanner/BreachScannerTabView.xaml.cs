namespace LorbeRel.Views.BreachScanner;

/// <summary>
/// Interaction logic for BreachScannerTabView.xaml
/// </summary>
public partial class BreachScannerTabView
{
    /// <summary>
    /// Loads the XAML; the view is an empty Grid, so all tab content comes from elsewhere.
    /// </summary>
    public BreachScannerTabView() => InitializeComponent();
}
