/*
 * Code-behind for a WPF user control whose content is defined in XAML and loaded by the
 * constructor.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore
{
    /// <summary>
    /// Interaction logic for SecurityScoreContainerView.xaml
    /// </summary>
    public partial class SecurityScoreContainerView : UserControl
    {
        public SecurityScoreContainerView()
        {
            InitializeComponent();
        }
    }
}
