// Stands in for the maker's notifications contracts (BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications.Notification).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications
{
    public class Notification
    {
        public string MessageId { get; set; }
        public string Group { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public bool KeepOnScreen { get; set; }
        public Uri AppLogoOverrideImage { get; set; }
        public bool UseIconFallback { get; set; }
        public Uri HeroImage { get; set; }
        public string DefaultActionArguments { get; set; }
        public IEnumerable<NotificationAction> Actions { get; set; } = new List<NotificationAction>();
    }
}
