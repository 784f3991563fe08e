// Stands in for the maker's MQTT library (BrareVan.LorbeRel.Mqtt.Contracts.IMqttSubscriptionTagProvider).
using System.Collections.Generic;

namespace BrareVan.LorbeRel.Mqtt.Contracts
{
    public interface IMqttSubscriptionTagProvider
    {
        IEnumerable<string> GetTags();
    }
}
