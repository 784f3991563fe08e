/*
 * Code-behind whose constructor only loads the connection view's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.VPN
{
    public partial class ConnectionView : UserControl
    {
        public ConnectionView()
        {
            InitializeComponent();
        }
    }
}
