/*
 * Code-behind for a XAML user control; its constructor only calls InitializeComponent to build the
 * markup-defined tree.
 */
using System.Windows.Controls;
using Melranex.UI.Controls.FlowDocument.HyperLink;

namespace LorbeRel.Views.InAppNotifications;

public partial class InAppNotificationDetailsView : UserControl
{
    public InAppNotificationDetailsView()
    {
        InitializeComponent();
    }
}
