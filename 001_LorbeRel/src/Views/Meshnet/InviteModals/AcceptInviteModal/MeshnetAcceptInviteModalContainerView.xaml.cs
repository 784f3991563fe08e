/*
 * Code-behind for the accept-invite modal window; its constructor only loads the XAML-defined
 * content.
 */
using LorbeRelControls.Windows;

namespace LorbeRel.Views.Meshnet.InviteModals.AcceptInviteModal
{
    public partial class MeshnetAcceptInviteModalContainerView : ChildWindow
    {
        public MeshnetAcceptInviteModalContainerView()
        {
            InitializeComponent();
        }
    }
}
