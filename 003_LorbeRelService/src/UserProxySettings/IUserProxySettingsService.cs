/*
 * Declares per-user proxy operations keyed by security id. Settings can be read, or applied with
 * or without keeping the previous ones. One user's or every saved user's settings can be restored.
 * The apply and restore calls return a bool.
 */
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Service.UserProxySettings
{
  public interface IUserProxySettingsService
  {
    ProxySettings GetProxySettings(string userSecurityId);

    bool ApplyProxySettings(string userSecurityId, string proxyServer, bool proxyEnabled);

    bool ApplyAndStorePreviousProxySettings(string userSecurityId, string proxyServer, bool proxyEnabled);

    bool RestoreProxySettings(string userSecurityId);

    bool RestoreAllSavedSettings();
  }
}
