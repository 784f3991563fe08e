/*
 * Code-behind for the invite-device modal, a ChildWindow whose constructor only loads the content
 * defined in XAML.
 */
using LorbeRelControls.Windows;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Meshnet.InviteModals.InviteDeviceModal
{
    public partial class MeshnetInviteModalContainerView : ChildWindow
    {
        public MeshnetInviteModalContainerView()
        {
            InitializeComponent();
        }
    }
}
