/*
 * Code-behind for a step user control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.OnboardingPromotional.Steps;

public partial class ConnectionView : UserControl
{
    public ConnectionView()
    {
        InitializeComponent();
    }
}
