/*
 * User control whose constructor just loads the layout defined in its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.OnboardingV2
{
    public partial class OnboardingConductorView : UserControl
    {
        public OnboardingConductorView()
        {
            InitializeComponent();
        }
    }
}
