/*
 * Code-behind for the security score shield control; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Controls
{
    /// <summary>
    /// Interaction logic for SecurityScoreShieldControl.xaml
    /// </summary>
    public partial class SecurityScoreShieldControl : UserControl
    {
        public SecurityScoreShieldControl()
        {
            InitializeComponent();
        }
    }
}
