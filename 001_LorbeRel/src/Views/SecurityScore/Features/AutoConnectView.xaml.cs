namespace LorbeRel.Views.SecurityScore.Features
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for AutoConnectView.xaml.
  /// </summary>
  public partial class AutoConnectView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AutoConnectView"/> class.
    /// </summary>
    public AutoConnectView()
    {
      // InitializeComponent loads the markup, creating the TurnOn and MoreOptions buttons whose
      // names Caliburn.Micro binds to view model methods.
      InitializeComponent();
    }
  }
}
