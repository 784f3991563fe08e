/*
 * Code-behind for a XAML user control; construction just loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.VPN.IPInfoStates;

public partial class ServerIpInfoView : UserControl
{
    public ServerIpInfoView()
    {
        InitializeComponent();
    }
}
