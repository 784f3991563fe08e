/*
 * Code-behind for a list user control; construction only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Notifications;

public partial class NotificationListView : UserControl
{
    public NotificationListView()
    {
        InitializeComponent();
    }
}
