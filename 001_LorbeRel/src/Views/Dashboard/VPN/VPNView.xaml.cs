/*
 * User control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.VPN;

public partial class VPNView : UserControl
{
    public VPNView()
    {
        InitializeComponent();
    }
}
