namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

using System.Windows.Controls;

/// <summary>
/// Represents in-app notification preview view.
/// </summary>
public partial class InAppNotificationPreviewView : UserControl
{
    /// <summary>
    /// Initializes a new instance of <see cref="InAppNotificationPreviewView"/> class.
    /// </summary>
    public InAppNotificationPreviewView()
    {
        // Loads this preview's XAML. Named elements are null until this has run.
        this.InitializeComponent();
    }
}
