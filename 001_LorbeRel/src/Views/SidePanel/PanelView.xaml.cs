using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel;

/// <summary>
/// Interaction logic for PanelView.xaml
/// </summary>
public partial class PanelView : UserControl
{
    /// <summary>
    /// Represents the side panel view.
    /// </summary>
    public PanelView()
    {
        // Caliburn.Micro fills QuickConnect and Servers by matching their x:Name to view-model
        // properties.
        InitializeComponent();
    }
}
