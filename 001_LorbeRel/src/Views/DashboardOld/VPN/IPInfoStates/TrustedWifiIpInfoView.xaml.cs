/*
 * Code-behind for the trusted Wi-Fi IP info view; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.VPN.IPInfoStates
{
    public partial class TrustedWifiIpInfoView : UserControl
    {
        public TrustedWifiIpInfoView()
        {
            InitializeComponent();
        }
    }
}
