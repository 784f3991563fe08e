/*
 * User control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Meshnet.Lists;

public partial class MeshnetMyDevicesListView : UserControl
{
    public MeshnetMyDevicesListView()
    {
        InitializeComponent();
    }
}
