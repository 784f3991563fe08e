/*
 * Code-behind that builds this user control from its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.OnboardingPromotional;

public partial class MainView : UserControl
{
    public MainView()
    {
        InitializeComponent();
    }
}
