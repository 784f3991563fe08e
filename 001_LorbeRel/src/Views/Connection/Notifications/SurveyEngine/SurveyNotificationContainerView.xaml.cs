/*
 * Code-behind for a toast notification view; it derives from ToastNotification and only loads its
 * XAML.
 */
using BrareVan.UI.Aurora.Controls.Controls.Notifications;

namespace LorbeRel.Views.Connection.Notifications.SurveyEngine;

public partial class SurveyNotificationContainerView : ToastNotification
{
    public SurveyNotificationContainerView()
    {
        InitializeComponent();
    }
}
