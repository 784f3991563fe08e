/*
 * Code-behind for the recent view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Tray;

public partial class RecentView : UserControl
{
    public RecentView()
    {
        InitializeComponent();
    }
}
