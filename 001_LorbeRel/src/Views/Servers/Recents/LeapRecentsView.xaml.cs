/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.Recents;

public partial class LeapRecentsView : UserControl
{
    public LeapRecentsView()
    {
        InitializeComponent();
    }
}
