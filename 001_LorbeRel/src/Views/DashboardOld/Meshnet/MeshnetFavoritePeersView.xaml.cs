/*
 * Code-behind whose constructor only loads the favorite peers view's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Meshnet
{
    public partial class MeshnetFavoritePeersView : UserControl
    {
        public MeshnetFavoritePeersView()
        {
            InitializeComponent();
        }
    }
}
