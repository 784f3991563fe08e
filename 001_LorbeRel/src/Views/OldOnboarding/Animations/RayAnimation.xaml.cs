/*
 * Code-behind for an animation user control; its constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.OldOnboarding.Animations;

public partial class RayAnimation : UserControl
{
    public RayAnimation()
    {
        InitializeComponent();
    }
}
