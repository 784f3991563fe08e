namespace LorbeRel.Views.BreachScanner;

/// <summary>
/// Interaction logic for BreachScannerContainerView.xaml
/// </summary>
public partial class BreachScannerContainerView
{
    /// <summary>
    /// Loads the XAML, whose single ContentControl named ActiveItem shows the current item by
    /// Caliburn.Micro naming convention.
    /// </summary>
    public BreachScannerContainerView() => InitializeComponent();
}
