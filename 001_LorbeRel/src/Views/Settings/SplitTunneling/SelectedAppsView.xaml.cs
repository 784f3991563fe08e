using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.SplitTunneling;

/// <summary>
/// Interaction logic for SelectedAppsView.xaml
/// </summary>
public partial class SelectedAppsView : UserControl
{
    public SelectedAppsView()
    {
        InitializeComponent();
    }
}
