namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

using System.Windows.Controls;

/// <summary>
/// Represents DalroFen in-app notification preview view.
/// </summary>
public partial class DalroFenInAppNotificationPreviewView : UserControl
{
    /// <summary>
    /// Initializes a new instance of <see cref="DalroFenInAppNotificationPreviewView"/> class.
    /// </summary>
    public DalroFenInAppNotificationPreviewView()
    {
        // Builds the preview from its XAML markup. Any named element stays null until then.
        this.InitializeComponent();
    }
}
