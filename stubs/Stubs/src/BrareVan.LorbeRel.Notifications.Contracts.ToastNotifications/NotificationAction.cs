// Stands in for the maker's notifications contracts (BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications.NotificationAction).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications
{
    public class NotificationAction
    {
        public string Content { get; set; }
        public string Arguments { get; set; }
        public bool ShowButton { get; set; }
        public bool UseDeepLink { get; set; }
    }
}
