/*
 * A whitelisted application stored in configuration by path alone. The path is required and is the
 * entry's key.
 */
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class InternetKillSwitchWhitelistAppElement : ConfigurationElement
{
    [ConfigurationProperty("path", IsKey = true, IsRequired = true)]
    public string Path
    {
        get => (string)this["path"];
        set => this["path"] = value;
    }
}
