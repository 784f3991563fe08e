/*
 * Code-behind for the accept-invite modal, whose constructor only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Meshnet.InviteModals.AcceptInviteModal
{
    public partial class MeshnetAcceptInviteModalView : UserControl
    {
        public MeshnetAcceptInviteModalView()
        {
            InitializeComponent();
        }
    }
}
