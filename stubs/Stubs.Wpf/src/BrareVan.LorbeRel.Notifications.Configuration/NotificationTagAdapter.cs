// Stands in for the maker's notifications library (BrareVan.LorbeRel.Notifications.Configuration.NotificationTagAdapter): no notification topics here.
using System.Collections.Generic;
using System.Linq;
using BrareVan.LorbeRel.Mqtt.Contracts;

namespace BrareVan.LorbeRel.Notifications.Configuration
{
    public class NotificationTagAdapter : IMqttSubscriptionTagProvider
    {
        public IEnumerable<string> GetTags() => Enumerable.Empty<string>();
    }
}
