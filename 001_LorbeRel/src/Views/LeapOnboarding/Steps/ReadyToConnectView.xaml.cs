using System.Windows.Controls;

namespace LorbeRel.Views.LeapOnboarding.Steps;

/// <summary>
/// Interaction logic for ReadyToConnectView.xaml
/// </summary>
public partial class ReadyToConnectView : UserControl
{ }
