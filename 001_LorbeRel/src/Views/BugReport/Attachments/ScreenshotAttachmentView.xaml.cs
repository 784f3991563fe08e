using System.Windows.Controls;

namespace LorbeRel.Views.BugReport.Attachments;

/// <summary>
///     Interaction logic for ScreenshotAttachmentView.xaml
/// </summary>
public partial class ScreenshotAttachmentView : UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML; no behaviour is added here.
    /// </summary>
    public ScreenshotAttachmentView()
    {
        InitializeComponent();
    }
}
