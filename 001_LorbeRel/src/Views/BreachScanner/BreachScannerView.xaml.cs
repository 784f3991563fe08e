namespace LorbeRel.Views.BreachScanner;

/// <summary>
/// Interaction logic for BreachScannerView.xaml
/// </summary>
public partial class BreachScannerView
{
    /// <summary>
    /// Loads the XAML; by name, Caliburn.Micro binds the button to OpenMoreAboutPage and the
    /// ContentControl to BreachScannerTabViewModel.
    /// </summary>
    public BreachScannerView() => InitializeComponent();
}
