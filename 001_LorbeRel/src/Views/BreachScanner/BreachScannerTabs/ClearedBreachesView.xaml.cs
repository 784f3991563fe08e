using System.Windows.Controls;

namespace LorbeRel.Views.BreachScanner.BreachScannerTabs;

/// <summary>
/// Interaction logic for ClearedBreachesView.xaml
/// </summary>
public partial class ClearedBreachesView : UserControl
{
    /// <summary>
    /// Loads the XAML for the cleared breaches tab, which holds only an empty Grid.
    /// </summary>
    public ClearedBreachesView()
    {
        InitializeComponent();
    }
}
