/*
 * Code-behind for the local network block settings view; loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection.LocalNetworkBlock;

public partial class LocalNetworkBlockSettingsView
{
    public LocalNetworkBlockSettingsView()
    {
        InitializeComponent();
    }
}
