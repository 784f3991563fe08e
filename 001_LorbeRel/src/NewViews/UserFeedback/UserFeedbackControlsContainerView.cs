/*
 * Code-behind for the user feedback controls container; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.UserFeedback;

public partial class UserFeedbackControlsContainerView : UserControl
{
    public UserFeedbackControlsContainerView()
    {
        InitializeComponent();
    }
}
