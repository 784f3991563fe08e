namespace LorbeRel.Views.Meshnet.Onboarding
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for MeshnetOnboardingWelcomeScreenView.xaml.
  /// </summary>
  public partial class MeshnetOnboardingWelcomeScreenView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MeshnetOnboardingWelcomeScreenView"/> class.
    /// </summary>
    public MeshnetOnboardingWelcomeScreenView()
    {
      // Loads an empty grid, so the welcome screen has no named elements for Caliburn.Micro to
      // bind by convention.
      InitializeComponent();
    }
  }
}
