/*
 * Code-behind for a XAML user control; construction just loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Meshnet;

public partial class MeshnetView : UserControl
{
    public MeshnetView()
    {
        InitializeComponent();
    }
}
