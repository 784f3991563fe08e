/*
 * Code-behind for the internet kill-switch settings user control; its constructor only loads the
 * layout defined in markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.KillSwitch;

/// <summary>
/// Interaction logic for InternetKillSwitchSettingsView.xaml
/// </summary>
public partial class InternetKillSwitchSettingsView : UserControl
{
    public InternetKillSwitchSettingsView()
    {
        InitializeComponent();
    }
}
