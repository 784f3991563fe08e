/*
 * Code-behind for the feedback button; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.UserFeedback.Form;

public partial class FeedbackButtonView : UserControl
{
    public FeedbackButtonView()
    {
        InitializeComponent();
    }
}
