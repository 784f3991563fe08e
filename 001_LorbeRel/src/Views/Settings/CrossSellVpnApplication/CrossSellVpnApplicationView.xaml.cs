/*
 * Code-behind for the VPN app cross-sell settings view; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.CrossSellVpnApplication;

public partial class CrossSellVpnApplicationView : UserControl
{
    public CrossSellVpnApplicationView()
    {
        InitializeComponent();
    }
}
