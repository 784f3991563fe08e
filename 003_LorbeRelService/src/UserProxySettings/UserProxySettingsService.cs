/*
 * Reads and writes a Windows user's proxy through the internet options wrapper and keeps a
 * repository of each user's proxy from before it was changed. ApplyAndStorePreviousProxySettings
 * saves the earlier value. RestoreProxySettings and RestoreAllSavedSettings write it back and
 * remove the saved record, so changes made by apply-and-store can be undone later.
 */
using LorbeRel.Core.Models.Settings;
using LorbeRel.Infrastructure.Windows.InternetOptions;
using LorbeRel.Service.Settings;
using LorbeRel.Service.Settings.Models;

namespace LorbeRel.Service.UserProxySettings
{
  public class UserProxySettingsService : IUserProxySettingsService
  {
    private readonly IInternetOptionsWrapper _internetOptionsWrapper;
    private readonly IUserProxyRepository _proxyRepository;

    public UserProxySettingsService(IInternetOptionsWrapper internetOptionsWrapper, IUserProxyRepository proxyRepository)
    {
      _internetOptionsWrapper = internetOptionsWrapper;
      _proxyRepository = proxyRepository;
    }

    public ProxySettings GetProxySettings(string userSecurityId)
    {
      return _internetOptionsWrapper.GetProxyValue(userSecurityId);
    }

    public bool ApplyProxySettings(
      string userSecurityId,
      string proxyServer,
      bool proxyEnabled)
    {
      return _internetOptionsWrapper.SetProxy(userSecurityId, proxyServer, proxyEnabled);
    }

    public bool ApplyAndStorePreviousProxySettings(
      string userSecurityId,
      string proxyServer,
      bool proxyEnabled)
    {
      // The current value is read before it is overwritten. It is saved only if the new setting
      // was applied, and the saved record takes its security id from this read value.
      ProxySettings proxyValue = GetProxySettings(userSecurityId);
      bool proxy = _internetOptionsWrapper.SetProxy(userSecurityId, proxyServer, proxyEnabled);
      if (proxy)
      {
        var userProxy = new UserProxy
        {
          ProxyEnabled = proxyValue.Enabled,
          ProxyServer = proxyValue.Host,
          UserSecurityId = proxyValue.UserSecurityId
        };

        _proxyRepository.SaveOrUpdate(userProxy);
      }

      return proxy;
    }

    public bool RestoreProxySettings(string userSecurityId)
    {
      // The saved record is deleted only after it was applied, so a failed restore leaves it in
      // place for a later attempt.
      if (TryGetStoredProxySettings(userSecurityId, out ProxySettings storedProxySettings) && _internetOptionsWrapper.SetProxy(userSecurityId, storedProxySettings.Host, storedProxySettings.Enabled))
      {
        _proxyRepository.Delete(userSecurityId);
        return true;
      }

      return false;
    }

    public bool RestoreAllSavedSettings()
    {
      // Starts true, so an empty store counts as restored. One failure makes the result false, but
      // the remaining records are still tried.
      bool restored = true;
      var storedProxies = _proxyRepository.GetAll();

      foreach (var userProxy in storedProxies)
      {
        if (!RestoreProxySettings(userProxy.UserSecurityId))
        {
          restored = false;
        }
      }
      return restored;
    }

    private bool TryGetStoredProxySettings(string userSecurityId, out ProxySettings proxySettings)
    {
      proxySettings = null;
      var storedProxySettings = _proxyRepository.Get(userSecurityId);
      if (storedProxySettings == null) return false;

      proxySettings = new ProxySettings
      {
        UserSecurityId = storedProxySettings.UserSecurityId,
        Enabled = storedProxySettings.ProxyEnabled,
        Host = storedProxySettings.ProxyServer
      };

      return true;
    }
  }
}
