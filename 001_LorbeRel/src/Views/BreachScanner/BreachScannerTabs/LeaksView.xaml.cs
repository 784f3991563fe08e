using System.Windows.Controls;

namespace LorbeRel.Views.BreachScanner.BreachScannerTabs;

/// <summary>
/// Interaction logic for LeaksView.xaml
/// </summary>
public partial class LeaksView : UserControl
{
    /// <summary>
    /// Loads the XAML for the leaks tab, which holds only an empty Grid.
    /// </summary>
    public LeaksView()
    {
        InitializeComponent();
    }
}
