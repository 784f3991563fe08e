namespace LorbeRel.Views.PasswordChange
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for PasswordChangeWorkflowConductorView.xaml.
  /// </summary>
  public partial class PasswordChangeWorkflowConductorView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordChangeWorkflowConductorView"/> class.
    /// </summary>
    public PasswordChangeWorkflowConductorView()
    {
      // Loading the markup creates the ActiveItem content control, which Caliburn.Micro fills with
      // the conductor's current password change step.
      InitializeComponent();
    }
  }
}
