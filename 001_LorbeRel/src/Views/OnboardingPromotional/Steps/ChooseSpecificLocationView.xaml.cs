/*
 * Step view that derives from Modal instead of UserControl; its constructor only loads the XAML
 * markup.
 */
using BrareVan.UI.Aurora.Controls.Controls.Layout;

namespace LorbeRel.Views.OnboardingPromotional.Steps;

/// <summary>
/// Interaction logic for ChooseSpecificLocationView.xaml
/// </summary>
public partial class ChooseSpecificLocationView : Modal
{
    public ChooseSpecificLocationView()
    {
        InitializeComponent();
    }
}
