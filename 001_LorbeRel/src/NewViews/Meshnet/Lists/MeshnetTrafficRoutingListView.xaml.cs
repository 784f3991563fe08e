/*
 * WPF user control whose constructor only loads its XAML-defined layout.
 */
namespace LorbeRel.NewViews.Meshnet.Lists;

using System.Windows.Controls;

public partial class MeshnetTrafficRoutingListView : UserControl
{
    public MeshnetTrafficRoutingListView()
    {
        InitializeComponent();
    }
}
