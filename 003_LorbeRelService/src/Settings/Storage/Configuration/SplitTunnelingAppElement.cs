/*
 * One split tunneling application as stored in configuration. Its path, appType, name and
 * startupArgs attributes are each required and none is a key, and they mirror the fields of
 * AppInfo.
 */
using System.Configuration;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class SplitTunnelingAppElement : ConfigurationElement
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
        // Required like the others, so a stored entry without a startupArgs attribute does not
        // load.
        get => (string)this["startupArgs"];
        set => this["startupArgs"] = value;
    }
}
