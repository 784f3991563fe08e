namespace LorbeRel.Views.BreachScanner;

/// <summary>
/// Interaction logic for BreachScannerDeprecatedView.xaml
/// </summary>
public partial class BreachScannerDeprecatedView
{
    /// <summary>
    /// Loads the XAML; the view holds only an empty Grid, so it shows nothing of its own.
    /// </summary>
    public BreachScannerDeprecatedView() => InitializeComponent();
}
