/*
 * One stored timestamp for a periodic task, keyed by a required Guid. It has the same
 * Guid-to-DateTime pairing as ServiceSettings.PeriodicTasksTimes.
 */
using System;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class PeriodicTasksTimeElement : ConfigurationElement
{
    [ConfigurationProperty("key", IsKey = true, IsRequired = true)]
    public Guid Key
    {
        get => (Guid)this["key"];
        set => this["key"] = value;
    }
    
    [ConfigurationProperty("timestamp", IsRequired = true)]
    public DateTime TimeStamp
    {
        get => (DateTime)this["timestamp"];
        set => this["timestamp"] = value;
    }
}
