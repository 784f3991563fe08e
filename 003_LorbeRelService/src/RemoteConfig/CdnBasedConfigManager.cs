/*
 * Serves configuration values from a cached key-value set that is fetched remotely, with a local
 * file as fallback and an empty set as the last resort. GetValue goes through GetCachedConfig,
 * which on a cache miss calls GetConfig and caches whatever comes back for a time read from the
 * config itself. GetConfig tries the remote provider first and saves a good result to the local
 * file, then tries that file. At each step it raises a bus notification naming the source used or
 * the error.
 */
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Models.Notifications.RemoteConfig;
using LorbeRel.Service.Application;
using LazyCache;
using LazyCache.Providers;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.Service.RemoteConfig
{
    public class CdnBasedConfigManager : IConfigManager, IDisposable
    {
        private const string RemoteSettingsRetrievalDateKey = "RemoteSettingsRetrievalDate";
        private const string RemoteConfigCacheDurationKey = "remoteConfigCacheDurationMinutes";
        private const string CacheKey = "remoteSettings";
        private const int RemoteConfigCacheDurationMinutesDefault = 180;
        private readonly ILocalConfigManager _localConfigManager;
        private readonly IRemoteConfigProvider _remoteConfigProvider;
        private readonly IAppCache _cache;
        private readonly IMemoryCache _memoryCache;
        private readonly IMessagingBus _messagingBus;

        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public CdnBasedConfigManager(
            IRemoteConfigProvider remoteConfigProvider,
            ILocalConfigManager localConfigManager,
            IMessagingBus messagingBus)
        {
            _remoteConfigProvider = remoteConfigProvider;
            _localConfigManager = localConfigManager;
            _messagingBus = messagingBus;
            // The memory cache is created here rather than injected, so this instance owns it and
            // Dispose releases it. The caching service only wraps it.
            _memoryCache = new MemoryCache(new MemoryCacheOptions());
            _cache = new CachingService(new MemoryCacheProvider(_memoryCache));
        }

        public async Task<string> GetValue(string key, string defaultValue)
        {
            var config = await GetCachedConfig();
            if (config.Configuration.TryGetValue(key, out var value))
            {
                return value;
            }

            // A missing key is reported only when some config was loaded, so the empty last-resort
            // set does not raise a notification on every lookup.
            if (config.Configuration.Count > 0)
            {
                await _messagingBus.RaiseEvent(new RemoteConfigKeyNotFoundNotification(key));
            }

            return defaultValue;
        }

        private async Task<ConfigResponse> GetCachedConfig()
        {
            var config = await _cache.GetAsync<ConfigResponse>(CacheKey);
            if (config == null)
            {
                config = await GetConfig();
                var duration = GetConfigDuration(config.Configuration);
                // Fallback results are cached too. An empty set has no duration key, so it is kept
                // for the 180-minute default before the remote source is tried again.
                _cache.Add(CacheKey, config, DateTime.Now.AddMinutes(duration));
            }

            return config;
        }

        private static int GetConfigDuration(IDictionary<string, string> configValues)
        {
            // The config's duration key is used when present and an integer, otherwise the
            // default: "60" gives 60 minutes, while "abc" or a missing key gives 180.
            return configValues.ContainsKey(RemoteConfigCacheDurationKey) && int.TryParse(configValues[RemoteConfigCacheDurationKey], out var configRes) ? configRes : RemoteConfigCacheDurationMinutesDefault;
        }

        private async Task<ConfigResponse> GetConfig()
        {
            try
            {
                var remoteConfig = await UpdateCurrentLocalConfigWithRemoteConfig();
                await _messagingBus.RaiseEvent(new RemoteConfigNotification(RemoteConfigType.Remote));
                return remoteConfig;
            }
            catch (Exception e)
            {
                _log.ErrorException("Unable to retrieve remote settings", e);
                await _messagingBus.RaiseEvent(new RemoteConfigErrorNotification(RemoteConfigType.Remote, e.Message));
            }

            try
            {
                var localConfig = _localConfigManager.GetLocalConfig();
                await _messagingBus.RaiseEvent(new RemoteConfigNotification(RemoteConfigType.Local));
                return localConfig;
            }
            catch (Exception e)
            {
                _log.ErrorException("Unable to retrieve local settings", e);
                await _messagingBus.RaiseEvent(new RemoteConfigErrorNotification(RemoteConfigType.Local, e.Message));
            }

            await _messagingBus.RaiseEvent(new RemoteConfigNotification(RemoteConfigType.Missing));

            return new ConfigResponse
            {
                Configuration = new Dictionary<string, string>()
            };
        }

        private async Task<ConfigResponse> UpdateCurrentLocalConfigWithRemoteConfig()
        {
            var remoteConfig = await _remoteConfigProvider.GetRemoteConfigAsync();
            // A null or empty remote result becomes an exception, so GetConfig falls through to
            // the local file instead of caching nothing.
            if (remoteConfig?.Configuration == null || remoteConfig.Configuration.Count == 0)
            {
                throw new HttpRequestException("unable to get settings file or the file is empty");
            }

            // The fetch time is stamped in round-trip format before writing, so the saved local
            // file records when it came from the remote source.
            remoteConfig.Configuration[RemoteSettingsRetrievalDateKey] = DateTime.Now.ToString("O");
            _log.Info("Getting remote config finished");

            try
            {
                // Saving the local copy is best effort: a write failure is logged and the remote
                // config is still returned.
                _localConfigManager.Write(remoteConfig);
            }
            catch (Exception e)
            {
                _log.ErrorException("Failed to write to remote settings file", e);
            }

            return remoteConfig;
        }

        public void Dispose()
        {
            _memoryCache?.Dispose();
        }
    }
}
