/*
 * Code-behind for the device-details view, whose constructor only builds its XAML content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Meshnet
{
    public partial class MeshnetDeviceDetailsView : UserControl
    {
        public MeshnetDeviceDetailsView()
        {
            InitializeComponent();
        }
    }
}
