/*
 * Code-behind whose constructor only loads this view's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Meshnet
{
    public partial class MeshnetView : UserControl
    {
        public MeshnetView()
        {
            InitializeComponent();
        }
    }
}
