/*
 * Code-behind for a WPF user control whose content all lives in XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.UserFeedback
{
    public partial class ScreenshotAttachmentView : UserControl
    {
        public ScreenshotAttachmentView()
        {
            InitializeComponent();
        }
    }
}
