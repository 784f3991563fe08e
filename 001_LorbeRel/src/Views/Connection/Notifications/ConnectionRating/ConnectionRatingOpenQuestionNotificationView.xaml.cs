/*
 * Code-behind for a ToastNotification-derived view whose constructor only builds the content
 * declared in XAML.
 */
using BrareVan.UI.Aurora.Controls.Controls.Notifications;

namespace LorbeRel.Views.Connection.Notifications.ConnectionRating;

public partial class ConnectionRatingOpenQuestionNotificationView : ToastNotification
{
    public ConnectionRatingOpenQuestionNotificationView()
    {
        InitializeComponent();
    }
}
