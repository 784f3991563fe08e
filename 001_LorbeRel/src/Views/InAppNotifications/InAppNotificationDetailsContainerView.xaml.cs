/*
 * Code-behind for a PopupWindow subclass; the constructor does nothing beyond loading its
 * XAML-defined layout.
 */
using System.Windows;
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.InAppNotifications;

public partial class InAppNotificationDetailsContainerView : PopupWindow
{
    public InAppNotificationDetailsContainerView()
    {
        InitializeComponent();
    }
}
