/*
 * Code-behind that only loads the XAML for the Meshnet onboarding page.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.OnboardingV2.Pages
{
    public partial class MeshnetOnboardingView : UserControl
    {
        public MeshnetOnboardingView()
        {
            InitializeComponent();
        }
    }
}
