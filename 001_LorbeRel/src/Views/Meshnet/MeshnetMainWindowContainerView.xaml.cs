namespace LorbeRel.Views.Meshnet
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for MeshnetMainWindowContainerView.xaml.
  /// </summary>
  public partial class MeshnetMainWindowContainerView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MeshnetMainWindowContainerView"/> class.
    /// </summary>
    public MeshnetMainWindowContainerView()
    {
      // The markup's ActiveItem content control shows whichever screen the conductor activates;
      // renaming it breaks that convention binding.
      InitializeComponent();
    }
  }
}
