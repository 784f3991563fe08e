/*
 * WPF user control code-behind that only loads the markup from its paired XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Features
{
    public partial class WebProtectionScoreView : UserControl
    {
        public WebProtectionScoreView()
        {
            InitializeComponent();
        }
    }
}
