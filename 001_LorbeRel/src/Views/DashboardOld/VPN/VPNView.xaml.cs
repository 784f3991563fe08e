/*
 * Code-behind whose constructor only loads this view's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.VPN
{
    public partial class VPNView : UserControl
    {
        public VPNView()
        {
            InitializeComponent();
        }
    }
}
