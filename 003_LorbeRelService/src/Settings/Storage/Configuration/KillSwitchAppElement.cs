/*
 * One kill switch application as stored in configuration. Its path, appType, name and startupArgs
 * attributes are all required, and none is marked as a key.
 */
using System.Configuration;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class KillSwitchAppElement : ConfigurationElement
{
    [ConfigurationProperty("path", IsKey = false, IsRequired = true)]
    public string Path
    {
        get => (string)this["path"];
        set => this["path"] = value;
    }

    [ConfigurationProperty("appType", IsKey = false, IsRequired = true)]
    public AppType AppType
    {
        // The stored value is cast to AppType, so the attribute text has to convert to an AppType
        // member.
        get => (AppType)this["appType"];
        set => this["appType"] = value;
    }

    [ConfigurationProperty("name", IsKey = false, IsRequired = true)]
    public string Name
    {
        get => (string)this["name"];
        set => this["name"] = value;
    }

    [ConfigurationProperty("startupArgs", IsKey = false, IsRequired = true)]
    public string StartupArgs
    {
        get => (string)this["startupArgs"];
        set => this["startupArgs"] = value;
    }
}
