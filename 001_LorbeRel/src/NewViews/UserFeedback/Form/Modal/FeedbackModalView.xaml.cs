/*
 * Feedback modal window whose XAML is loaded and which is owned by the application's main window.
 */
using System.Windows;
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.NewViews.UserFeedback.Form.Modal;

public partial class FeedbackModalView : PopupWindow
{
    public FeedbackModalView()
    {
        InitializeComponent();
        // Reads MainWindow when constructed.
        Owner = System.Windows.Application.Current.MainWindow;
    }
}
