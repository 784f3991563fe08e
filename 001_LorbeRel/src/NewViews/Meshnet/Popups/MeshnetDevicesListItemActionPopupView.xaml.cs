/*
 * Code-behind for the list-item action popup, whose constructor only builds its XAML content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Meshnet.Popups
{
    public partial class MeshnetDevicesListItemActionPopupView : UserControl
    {
        public MeshnetDevicesListItemActionPopupView()
        {
            InitializeComponent();
        }
    }
}
