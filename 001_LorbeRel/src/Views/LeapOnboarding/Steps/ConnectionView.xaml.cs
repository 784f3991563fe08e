using System.Windows.Controls;

namespace LorbeRel.Views.LeapOnboarding.Steps;

/// <summary>
/// Interaction logic for ConnectionView.xaml
/// </summary>
public partial class ConnectionView : UserControl
{ }
