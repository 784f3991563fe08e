/*
 * Code-behind for a WPF user control; its constructor only loads the XAML markup that defines the
 * whole view.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore
{
    /// <summary>
    /// Interaction logic for SecurityScoreConductorView.xaml
    /// </summary>
    public partial class SecurityScoreConductorView : UserControl
    {
        public SecurityScoreConductorView()
        {
            InitializeComponent();
        }
    }
}
