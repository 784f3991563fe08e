using System.Windows;
using System.Windows.Controls.Primitives;
using LorbeRel.Application.ViewModels.LeapOnboarding.Steps;
using BrareVan.UI.Aurora.Controls.Controls.Layout;

namespace LorbeRel.Views.LeapOnboarding.Steps;

/// <summary>
/// Interaction logic for ChooseSpecificLocationView.xaml
/// </summary>
public partial class ChooseSpecificLocationView : Modal
{
}
