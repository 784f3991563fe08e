/*
 * Code-behind for a XAML user control; the constructor only loads its markup layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.InAppNotifications;

public partial class InAppDynamicNotificationDetailsView : UserControl
{
    public InAppDynamicNotificationDetailsView()
    {
        InitializeComponent();
    }
}
