/*
 * Code-behind for a preview view of a finished transfer; the constructor only loads the view's
 * XAML content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

public partial class OldDalroFenInAppNotificationTransferFinishedPreviewView : UserControl
{
    public OldDalroFenInAppNotificationTransferFinishedPreviewView()
    {
        InitializeComponent();
    }
}
