/*
 * WPF user control with no logic beyond loading its XAML on construction.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings.AutoConnect;

public partial class AutoConnectSettingView : UserControl
{
    public AutoConnectSettingView()
    {
        InitializeComponent();
    }
}
