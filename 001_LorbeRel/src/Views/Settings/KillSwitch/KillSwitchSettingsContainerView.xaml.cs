/*
 * Code-behind for the kill switch settings container; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.KillSwitch;

public partial class KillSwitchSettingsContainerView : UserControl
{
    public KillSwitchSettingsContainerView()
    {
        InitializeComponent();
    }
}
