/*
 * Code-behind for a WPF banner user control; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.MeshnetShared;

public partial class MeshnetSunsetBannerComponentView : UserControl
{
    public MeshnetSunsetBannerComponentView()
    {
        InitializeComponent();
    }
}
