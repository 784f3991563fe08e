/*
 * Code-behind for the onboarding main view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.LeapOnboarding;

public partial class MainView : UserControl
{
    public MainView()
    {
        InitializeComponent();
    }
}
