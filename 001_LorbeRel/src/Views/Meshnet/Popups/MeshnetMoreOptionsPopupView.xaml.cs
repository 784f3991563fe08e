namespace LorbeRel.Views.Meshnet.Popups
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for MeshnetMoreOptionsPopupView.xaml.
  /// </summary>
  public partial class MeshnetMoreOptionsPopupView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MeshnetMoreOptionsPopupView"/> class.
    /// </summary>
    public MeshnetMoreOptionsPopupView()
    {
      // Loads markup that names the root MoreOptionsPopup; the grid is empty, so the popup shows
      // nothing of its own.
      InitializeComponent();
    }
  }
}
