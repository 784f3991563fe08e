/*
 * Reads and writes the proxy settings of one Windows user, chosen by security id.
 */
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Infrastructure.Windows.InternetOptions
{
    public interface IInternetOptionsWrapper
    {
        ProxySettings GetProxyValue(string userSecurityId);

        bool SetProxy(string userSecurityId, string proxyServer, bool proxyEnabled);
    }
}
