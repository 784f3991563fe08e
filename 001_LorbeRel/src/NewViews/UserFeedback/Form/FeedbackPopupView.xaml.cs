/*
 * Code-behind for the feedback popup; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.UserFeedback.Form;

public partial class FeedbackPopupView : UserControl
{
    public FeedbackPopupView()
    {
        InitializeComponent();
    }
}
