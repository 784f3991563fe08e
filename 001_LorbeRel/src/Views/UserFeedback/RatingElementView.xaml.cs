/*
 * Code-behind for a XAML user control that only loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.UserFeedback
{
    public partial class RatingElementView : UserControl
    {
        public RatingElementView()
        {
            InitializeComponent();
        }
    }
}
