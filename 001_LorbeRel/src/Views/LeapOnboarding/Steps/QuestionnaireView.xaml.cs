using System.Windows.Controls;

namespace LorbeRel.Views.LeapOnboarding.Steps;

/// <summary>
/// Interaction logic for QuestionnaireView.xaml
/// </summary>
public partial class QuestionnaireView : UserControl
{ }
