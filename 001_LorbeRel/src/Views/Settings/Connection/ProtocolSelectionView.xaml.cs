using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection;

/// <summary>
/// Interaction logic for ProtocolSelectionView.xaml
/// </summary>
public partial class ProtocolSelectionView
{
    public ProtocolSelectionView()
    {
        // Loads the XAML markup; touch named elements only after this line.
        InitializeComponent();
    }
}
