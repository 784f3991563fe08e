namespace LorbeRel.Views.Meshnet.Onboarding
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for MeshnetOnboardingScreenContainerView.xaml.
  /// </summary>
  public partial class MeshnetOnboardingScreenContainerView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MeshnetOnboardingScreenContainerView"/> class.
    /// </summary>
    public MeshnetOnboardingScreenContainerView()
    {
      // Builds the ActiveItem content control, which Caliburn.Micro binds to the active onboarding
      // screen; the name must stay ActiveItem.
      InitializeComponent();
    }
  }
}
