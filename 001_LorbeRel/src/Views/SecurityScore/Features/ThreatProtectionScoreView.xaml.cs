namespace LorbeRel.Views.SecurityScore.Features
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for ThreatProtectionScoreView.xaml.
  /// </summary>
  public partial class ThreatProtectionScoreView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ThreatProtectionScoreView"/> class.
    /// </summary>
    public ThreatProtectionScoreView()
    {
      // InitializeComponent must run first; it builds TurnOn and MoreOptions, whose x:Name values
      // Caliburn.Micro convention-binds to matching view model members.
      InitializeComponent();
    }
  }
}
