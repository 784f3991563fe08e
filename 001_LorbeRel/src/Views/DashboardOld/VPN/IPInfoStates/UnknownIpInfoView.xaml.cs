/*
 * Code-behind for the unknown IP info view; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.VPN.IPInfoStates
{
    public partial class UnknownIpInfoView : UserControl
    {
        public UnknownIpInfoView()
        {
            InitializeComponent();
        }
    }
}
