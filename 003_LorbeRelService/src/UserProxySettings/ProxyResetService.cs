/*
 * Puts users' proxy settings back after a service start. It restores every saved per-user proxy,
 * optionally under a retry policy, then scans all Windows users for a proxy that is still enabled
 * and points at the local threat protection host, turns it off and reports it. Failures go to
 * crash reporting and are never thrown to the caller.
 */
using System;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Infrastructure.Windows.InternetOptions;
using LorbeRel.Infrastructure.Windows.WindowsRegistry;
using Microsoft.Extensions.Options;
using Polly;
using Polly.Wrap;

namespace LorbeRel.Service.UserProxySettings
{
  public class ProxyResetService : IProxyResetService
  {
    private readonly ICrashReporting _crashLogger;
    private readonly IInternetOptionsWrapper _internetOptionsWrapper;
    private readonly IWindowsUserRepository _windowsUserRepository;
    private readonly IUserProxySettingsService _userProxySettingsService;
    private readonly Lazy<PolicyWrap<bool>> _retryPolicy;
    private readonly string _threatProtectionProxyHost = $"{"127.0.0.1"}:{16420}";

    public ProxyResetService(ICrashReporting crashLogger,
      IInternetOptionsWrapper internetOptionsWrapper,
      IWindowsUserRepository windowsUserRepository,
      IUserProxySettingsService userProxySettingsService,
      IOptions<ProxyResetServiceOptions> proxyResetServiceOptions)
    {
      _crashLogger = crashLogger;
      _internetOptionsWrapper = internetOptionsWrapper;
      _windowsUserRepository = windowsUserRepository;
      _userProxySettingsService = userProxySettingsService;

      // The policy is built on first use, so the options are read then. A false result is retried
      // RetryCount times, waiting attempt × RetryTimeout before each retry: with 3 retries and 2 s
      // it waits 2, 4 and 6 s over up to four runs. If the result is still false, the outer
      // fallback yields false. Neither policy handles exceptions.
      _retryPolicy = new Lazy<PolicyWrap<bool>>(() => Policy.HandleResult(false)
        .Fallback(false)
        .Wrap(Policy.HandleResult(false)
          .WaitAndRetry(
            proxyResetServiceOptions.Value.RetryCount,
            retryAttempts => TimeSpan.FromTicks(retryAttempts * proxyResetServiceOptions.Value.RetryTimeout.Ticks))));
    }

    public void ResetProxyFromPreviousSession(bool shouldRetryWithExceptionSending)
    {
      try
      {
        var restored = shouldRetryWithExceptionSending
          ? _retryPolicy.Value.Execute(() => _userProxySettingsService.RestoreAllSavedSettings())
          : _userProxySettingsService.RestoreAllSavedSettings();

        // Only the retrying path reports a failed restore; the plain path stays silent.
        if (!restored && shouldRetryWithExceptionSending)
        {
          _crashLogger.SendException(new ProxyHardResetException("unable to restore previously stored proxy settings"), true, true);
        }

        var windowsUsersSIDs = _windowsUserRepository.GetAllWindowsUsersSIDs();
        foreach (var sid in windowsUsersSIDs)
        {
          var proxyValue = _internetOptionsWrapper.GetProxyValue(sid);
          if (proxyValue.Host == _threatProtectionProxyHost && proxyValue.Enabled)
          {
            // Keeps the host but disables the proxy, and sends the report whatever the result.
            var result = _internetOptionsWrapper.SetProxy(sid, proxyValue.Host, false);
            _crashLogger.SendException(new ProxyHardResetException(
                $"service disabled proxy found after service start, tried to disable, result: {result}"),
              true,
              true);
          }
        }
      }
      catch (Exception exception)
      {
        // An exception during the restore also stops the user scan, because both steps share this
        // handler.
        _crashLogger.SendException(new ProxyHardResetException("Unable to reset proxy from previous session", exception), true, true);
      }
    }
  }
}
