/*
 * Code-behind for a WPF user control whose constructor only loads the UI declared in its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings.ThreatProtection.Pages
{
    public partial class OnboardingScreenView : UserControl
    {
        public OnboardingScreenView()
        {
            InitializeComponent();
        }
    }
}
