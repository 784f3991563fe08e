/*
 * Code-behind for a view derived from PopupWindow; its constructor only loads the XAML markup for
 * the window.
 */
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.DashboardOld.Meshnet.PeerListWindow
{
    public partial class FavoriteDevicesView : PopupWindow
    {
        public FavoriteDevicesView()
        {
            InitializeComponent();
        }
    }
}
