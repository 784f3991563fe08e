// Stands in for the maker's UI controls library (Melranex.UI.Controls): a message shown in a notification area.
using System;

namespace Melranex.UI.Controls.Notifications
{
    public interface INotificationMessage
    {
        string Id { get; set; }

        object Content { get; set; }

        TimeSpan? ExpirationTime { get; set; }

        TimeSpan? GracePeriod { get; set; }

        string AreaName { get; set; }

        Action OnClick { get; set; }

        Action OnClose { get; set; }

        Action OnShown { get; set; }

        Action OnCloseClick { get; set; }
    }
}
