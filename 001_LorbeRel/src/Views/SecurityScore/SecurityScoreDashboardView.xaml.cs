/*
 * WPF user control code-behind whose only job is loading its XAML layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore
{
    public partial class SecurityScoreDashboardView : UserControl
    {
        public SecurityScoreDashboardView()
        {
            InitializeComponent();
        }
    }
}
