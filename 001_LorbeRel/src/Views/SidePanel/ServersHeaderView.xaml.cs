using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel;

/// <summary>
/// Interaction logic for ServersHeaderView.xaml
/// </summary>
public partial class ServersHeaderView : UserControl
{
    public ServersHeaderView()
    {
        // InitializeComponent must run before anything uses elements declared in the XAML.
        InitializeComponent();
    }
}
