/*
 * Code-behind for a XAML user control; the constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.UserFeedback
{
    public partial class UserFeedbackControlsContainerView : UserControl
    {
        public UserFeedbackControlsContainerView()
        {
            InitializeComponent();
        }
    }
}
