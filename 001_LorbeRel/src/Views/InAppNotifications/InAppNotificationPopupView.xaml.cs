using System.Windows.Controls;

namespace LorbeRel.Views.InAppNotifications;

public partial class InAppNotificationPopupView : UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML content, with no other logic.
    /// </summary>
    public InAppNotificationPopupView()
    {
        InitializeComponent();
    }
}
