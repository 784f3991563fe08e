/*
 * Code-behind for the favorite devices popup window; its constructor only loads the XAML-defined
 * content by calling InitializeComponent.
 */
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.Dashboard.Meshnet.PeerListWindow
{
    /// <summary>
    /// Interaction logic for FavoriteDevicesView.xaml
    /// </summary>
    public partial class FavoriteDevicesView : PopupWindow
    {
        public FavoriteDevicesView()
        {
            InitializeComponent();
        }
    }
}
