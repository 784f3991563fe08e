/*
 * Code-behind for the local network block settings view; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.LocalNetworkBlock;

public partial class LocalNetworkBlockSettingsView : UserControl
{
    public LocalNetworkBlockSettingsView()
    {
        InitializeComponent();
    }
}
