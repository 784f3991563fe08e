/*
 * User control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.VPN.IPInfoStates;

public partial class UnknownIpInfoView : UserControl
{
    public UnknownIpInfoView()
    {
        InitializeComponent();
    }
}
