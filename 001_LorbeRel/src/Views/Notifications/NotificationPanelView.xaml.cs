/*
 * Code-behind for a Grid subclass; construction only loads its XAML-defined children.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Notifications;

public partial class NotificationPanelView : Grid
{
    public NotificationPanelView()
    {
        InitializeComponent();
    }
}
