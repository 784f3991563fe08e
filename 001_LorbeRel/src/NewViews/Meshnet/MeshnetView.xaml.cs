/*
 * Code-behind whose constructor only builds this view's XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Meshnet
{
    public partial class MeshnetView : UserControl
    {
        public MeshnetView()
        {
            InitializeComponent();
        }
    }
}
