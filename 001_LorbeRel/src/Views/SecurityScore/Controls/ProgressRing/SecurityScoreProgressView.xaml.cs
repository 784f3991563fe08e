/*
 * Code-behind for the security score progress ring view; its constructor only loads the XAML
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Controls.ProgressRing
{
    /// <summary>
    /// Interaction logic for SecurityScoreProgressView.xaml
    /// </summary>
    public partial class SecurityScoreProgressView : UserControl
    {
        public SecurityScoreProgressView()
        {
            InitializeComponent();
        }
    }
}
