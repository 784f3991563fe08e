/*
 * Stored proxy setting for one user, in the same shape as UserProxy. It is keyed by the required
 * security identifier, and the proxy flag and server are also required.
 */
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class UserProxySettingStoreElement : ConfigurationElement
{
    [ConfigurationProperty("userSecurityId", IsKey = true, IsRequired = true)]
    public string UserSecurityId
    {
        get => (string)this["userSecurityId"];
        set => this["userSecurityId"] = value;
    }

    [ConfigurationProperty("proxyEnabled", IsKey = false, IsRequired = true)]
    public bool ProxyEnabled
    {
        // The configuration system converts the attribute text to bool before this cast.
        get => (bool)this["proxyEnabled"];
        set => this["proxyEnabled"] = value;
    }
        
    [ConfigurationProperty("proxyServer", IsKey = false, IsRequired = true)]
    public string ProxyServer
    {
        get => (string)this["proxyServer"];
        set => this["proxyServer"] = value;
    }
}
