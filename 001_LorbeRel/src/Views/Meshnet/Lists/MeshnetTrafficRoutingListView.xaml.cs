namespace LorbeRel.Views.Meshnet.Lists
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for MeshnetTrafficRoutingListView.xaml.
  /// </summary>
  public partial class MeshnetTrafficRoutingListView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MeshnetTrafficRoutingListView"/> class.
    /// </summary>
    public MeshnetTrafficRoutingListView()
    {
      // Loading markup creates ActiveItem; Caliburn.Micro places the conductor's active routing
      // list item there by that exact name.
      InitializeComponent();
    }
  }
}
