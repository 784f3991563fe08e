/*
 * Code-behind for the meshnet tab container; its constructor only loads the XAML markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Meshnet
{
    /// <summary>
    /// Interaction logic for MeshnetTabContainerView.xaml
    /// </summary>
    public partial class MeshnetTabContainerView : UserControl
    {
        public MeshnetTabContainerView()
        {
            InitializeComponent();
        }
    }
}
