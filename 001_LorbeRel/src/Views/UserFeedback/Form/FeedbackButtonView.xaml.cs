/*
 * Code-behind for a XAML user control that only loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.UserFeedback.Form
{
    public partial class FeedbackButtonView : UserControl
    {
        public FeedbackButtonView()
        {
            InitializeComponent();
        }
    }
}
