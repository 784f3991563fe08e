namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

using System.Windows.Controls;

/// <summary>
/// Represents DalroFen in-app notification for transfer finished.
/// </summary>
public partial class DalroFenInAppNotificationTransferFinishedPreviewView : UserControl
{
    /// <summary>
    /// Initializes a new instance of <see cref="DalroFenInAppNotificationTransferFinishedPreviewView"/> class.
    /// </summary>
    public DalroFenInAppNotificationTransferFinishedPreviewView()
    {
        // Loads the XAML for the finished-transfer preview. Named elements stay null until this
        // returns.
        this.InitializeComponent();
    }
}
