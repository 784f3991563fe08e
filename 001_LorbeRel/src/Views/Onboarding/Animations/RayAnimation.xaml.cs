/*
 * Code-behind that only loads this animation control's XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Onboarding.Animations
{
    public partial class RayAnimation : UserControl
    {
        public RayAnimation()
        {
            InitializeComponent();
        }
    }
}
