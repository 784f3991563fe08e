using System.Windows.Controls;

namespace LorbeRel.Views.LeapOnboarding.Steps;

/// <summary>
/// Interaction logic for DarkWebMonitorView.xaml
/// </summary>
public partial class DarkWebMonitorView : UserControl
{ }
