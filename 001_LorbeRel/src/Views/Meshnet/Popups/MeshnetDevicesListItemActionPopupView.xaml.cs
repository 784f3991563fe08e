namespace LorbeRel.Views.Meshnet.Popups
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for MeshnetDevicesListItemActionPopupView.xaml.
  /// </summary>
  public partial class MeshnetDevicesListItemActionPopupView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MeshnetDevicesListItemActionPopupView"/> class.
    /// </summary>
    public MeshnetDevicesListItemActionPopupView()
    {
      // Loads markup naming this control MeshnetDeviceListItemButton; that x:Name names the
      // control itself, not a child for convention binding.
      InitializeComponent();
    }
  }
}
