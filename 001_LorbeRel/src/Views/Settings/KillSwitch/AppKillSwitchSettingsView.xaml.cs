/*
 * Code-behind for a kill-switch settings user control; its constructor only loads the
 * markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.KillSwitch;

/// <summary>
/// Interaction logic for AppKillSwitchSettingsView.xaml
/// </summary>
public partial class AppKillSwitchSettingsView : UserControl
{
    public AppKillSwitchSettingsView()
    {
        InitializeComponent();
    }
}
