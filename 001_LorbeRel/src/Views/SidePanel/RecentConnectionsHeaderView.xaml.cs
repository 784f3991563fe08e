using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel;

/// <summary>
/// Interaction logic for RecentConnectionsHeaderView.xaml
/// </summary>
public partial class RecentConnectionsHeaderView : UserControl
{
    public RecentConnectionsHeaderView()
    {
        // InitializeComponent must run before anything uses elements declared in the XAML.
        InitializeComponent();
    }
}
