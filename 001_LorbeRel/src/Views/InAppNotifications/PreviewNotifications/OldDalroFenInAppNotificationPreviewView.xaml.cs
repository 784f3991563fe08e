/*
 * Code-behind for a preview notification view; the constructor only loads the view's XAML content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

public partial class OldDalroFenInAppNotificationPreviewView : UserControl
{
    public OldDalroFenInAppNotificationPreviewView()
    {
        InitializeComponent();
    }
}
