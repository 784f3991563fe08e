/*
 * Code-behind for a XAML user control; construction just loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Meshnet.Lists;

public partial class MeshnetExternalDevicesListView : UserControl
{
    public MeshnetExternalDevicesListView()
    {
        InitializeComponent();
    }
}
