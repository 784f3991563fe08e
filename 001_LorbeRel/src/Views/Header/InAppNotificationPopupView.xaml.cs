using System.Windows.Controls;

namespace LorbeRel.Views.Header
{
  /// <summary>
  /// Interaction logic for InAppNotificationPopupView.xaml
  /// </summary>
  public partial class InAppNotificationPopupView : UserControl
  {
    /// <summary>
    /// Only loads the XAML; this view has no further logic.
    /// </summary>
    public InAppNotificationPopupView()
    {
      InitializeComponent();
    }
  }
}
