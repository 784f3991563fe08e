using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel;

/// <summary>
/// Interaction logic for DedicatedIpServerPopupView.xaml
/// </summary>
public partial class DedicatedIpServerPopupView
{
    /// <summary>
    /// No base type here; the UserControl root in the XAML supplies it.
    /// </summary>
    public DedicatedIpServerPopupView()
    {
        InitializeComponent();
    }
}
