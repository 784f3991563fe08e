/*
 * Persists ServiceSettings in a .NET XML configuration file at a given path, inside one custom
 * configuration section. Load and Save each reopen the file, find or add the section, and copy
 * values between its elements and the model types through the static Map helpers. The only state
 * kept between calls is the file map. A file that fails to parse is deleted and reopened empty, so
 * its contents are lost and defaults apply. Configuration and IO errors are rethrown as
 * LorbeRelServiceException, which SettingsManager catches.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Resources.Properties;
using LorbeRel.Service.Application;
using LorbeRel.Service.Settings.Models;
using LorbeRel.Service.Settings.Storage.Configuration;

namespace LorbeRel.Service.Settings.Storage
{
    public class ServiceSettingsStorage : ISettingsStorage
    {
        /// <summary>
        /// Maps the given path as the exe config file, so OpenMappedExeConfiguration with
        /// ConfigurationUserLevel.None reads and writes that file only.
        /// </summary>
        private readonly ExeConfigurationFileMap _configMap;

        public ServiceSettingsStorage(string configPath)
        {
            _configMap = new ExeConfigurationFileMap { ExeConfigFilename = configPath };
        }

        public ServiceSettings Load()
        {
            try
            {
                // The file is reread on every call; nothing is cached here.
                var configuration = LoadOrCreateConfiguration();

                // If the section is absent it is added only in memory, because Load never saves.
                // Its properties then come from the section type's defaults.
                var serviceSettings = GetOrCreateServiceConfigurationSection(configuration);

                // Builds a new model on each call. The whitelist map restores only Path for each
                // app.
                return new ServiceSettings
                {
                    KillSwitchSettings = new KillSwitchSettings(
                        serviceSettings.IsKillSwitchEnabled,
                        Map(serviceSettings.KillSwitchApps)),
                    InternetKillSwitchSettings = new InternetKillSwitchSettings(
                        serviceSettings.IsInternetKillSwitchEnabled,
                        Map(serviceSettings.InternetKillSwitchWhitelistApps)),
                    SplitTunnelingSettings = new SplitTunnelingSettings(
                        serviceSettings.SplitTunnelingEnabled,
                        serviceSettings.ServiceSplitTunnelingMode,
                        Map(serviceSettings.SplitTunnelingApps)),
                    IsLocalNetworkBlockEnabled = serviceSettings.IsLocalNetworkBlockEnabled,
                    PeriodicTasksTimes = Map(serviceSettings.PeriodicTasksTimesCollection),
                    VpnTechnology = serviceSettings.VpnTechnology,
                    CanSendAnonymousData = serviceSettings.CanSendAnonymousData,
                    UpdateChannel = serviceSettings.UpdateChannel,
                    UsersProxyStoreContainer = Map(serviceSettings.UsersProxySettings),
                };
            }
            catch (ConfigurationException e)
            {
                // ConfigurationErrorsException derives from ConfigurationException, so a failure
                // of the retry in LoadOrCreateConfiguration also ends up here.
                throw new LorbeRelServiceException(Exceptions.ErrorLoadingSettings, e);
            }
            catch (IOException e)
            {
                throw new LorbeRelServiceException(Exceptions.ErrorLoadingSettings, e);
            }
        }

        public void Save(ServiceSettings settings)
        {
            try
            {
                // Reopening the file first preserves any other sections it holds; only this
                // section's properties are overwritten.
                var configuration = LoadOrCreateConfiguration();
                var serviceSettings = GetOrCreateServiceConfigurationSection(configuration);

                serviceSettings.IsKillSwitchEnabled = settings.KillSwitchSettings.IsEnabled;
                serviceSettings.IsInternetKillSwitchEnabled = settings.InternetKillSwitchSettings.IsEnabled;
                // ToList materializes the Apps sequence because the mapping helpers take
                // IReadOnlyList. A null KillSwitchSettings or Apps throws NullReferenceException,
                // which neither this method nor SaveToStorage catches.
                serviceSettings.KillSwitchApps = MapKillSwitchApps(settings.KillSwitchSettings.Apps.ToList());
                serviceSettings.InternetKillSwitchWhitelistApps =
                    MapInternetKillSwitchWhitelistApps(settings.InternetKillSwitchSettings.WhitelistApps.ToList());
                serviceSettings.SplitTunnelingApps = MapSplitTunnelingApps(settings.SplitTunnelingSettings.Apps.ToList());
                serviceSettings.ServiceSplitTunnelingMode = settings.SplitTunnelingSettings.ServiceSplitTunnelingMode;
                serviceSettings.SplitTunnelingEnabled = settings.SplitTunnelingSettings.SplitTunnelingEnabled;
                serviceSettings.IsLocalNetworkBlockEnabled = settings.IsLocalNetworkBlockEnabled;
                serviceSettings.PeriodicTasksTimesCollection = Map(settings.PeriodicTasksTimes);
                serviceSettings.VpnTechnology = settings.VpnTechnology;
                serviceSettings.CanSendAnonymousData = settings.CanSendAnonymousData;
                serviceSettings.UpdateChannel = settings.UpdateChannel;
                serviceSettings.UsersProxySettings = MapUsersProxySettings(settings.UsersProxyStoreContainer.UserProxies);

                // If the section element reports itself locked, the write is skipped without error
                // and the file keeps its earlier contents.
                if (!serviceSettings.ElementInformation.IsLocked)
                    configuration.Save();
            }
            catch (ConfigurationException e)
            {
                // Save failures reuse the loading-settings message.
                throw new LorbeRelServiceException(Exceptions.ErrorLoadingSettings, e);
            }
            catch (IOException e)
            {
                throw new LorbeRelServiceException(Exceptions.ErrorLoadingSettings, e);
            }
        }

        private ServiceConfigurationSection GetOrCreateServiceConfigurationSection(System.Configuration.Configuration configuration)
        {
            var section = GetSection(configuration);

            if (section == null)
            {
                // The section is registered under the shared name from Consts. It stays in memory
                // until Save calls configuration.Save.
                configuration.Sections.Add(Consts.ServiceConfigurationSection_Settings, new ServiceConfigurationSection());

                // We should be able to access it now it was added properly. We'll use the existing code to retrieve it, which will throw if something's not right
                section = GetSection(configuration);
            }

            return section;
        }

        private System.Configuration.Configuration LoadOrCreateConfiguration()
        {
            try
            {
                // A missing file does not throw here; it opens as an empty configuration that a
                // later Save creates on disk.
                return ConfigurationManager.OpenMappedExeConfiguration(_configMap, ConfigurationUserLevel.None);
            }
            catch (ConfigurationErrorsException)
            {
                // Damaged configuration... kill it!
                File.Delete(_configMap.ExeConfigFilename);

                // This retry is not guarded, so a second failure reaches the caller's
                // ConfigurationException handler. File.Delete does not throw when the file is
                // already gone.
                return ConfigurationManager.OpenMappedExeConfiguration(_configMap, ConfigurationUserLevel.None);
            }
        }

        private ServiceConfigurationSection GetSection(System.Configuration.Configuration configuration)
        {
            // The "as" cast gives null both when no section has that name and when the section has
            // another type.
            return configuration.GetSection(Consts.ServiceConfigurationSection_Settings) as ServiceConfigurationSection;
        }

        #region Mapping

        private static List<AppInfo> Map(KillSwitchAppsCollection collection)
        {
            // Copies all four AppInfo fields, matching what MapKillSwitchApps writes.
            return collection.Select(el => new AppInfo
            {
                Name = el.Name,
                Path = el.Path,
                AppType = el.AppType,
                StartupArgs = el.StartupArgs
            }).ToList();
        }


        private static KillSwitchAppsCollection MapKillSwitchApps(IReadOnlyList<AppInfo> list)
        {
            var collection = new KillSwitchAppsCollection();
            collection.AddRange(list.Select(el => new KillSwitchAppElement
            {
                Name = el.Name,
                Path = el.Path,
                AppType = el.AppType,
                StartupArgs = el.StartupArgs
            }));
            return collection;
        }

        private static List<AppInfo> Map(InternetKillSwitchWhitelistAppsCollection collection)
        {
            // Only Path is persisted for whitelist apps, so Name, AppType and StartupArgs come
            // back unset after a reload.
            return collection.Select(el => new AppInfo
            {
                Path = el.Path
            }).ToList();
        }

        private static InternetKillSwitchWhitelistAppsCollection MapInternetKillSwitchWhitelistApps(IReadOnlyList<AppInfo> list)
        {
            var collection = new InternetKillSwitchWhitelistAppsCollection();
            collection.AddRange(list.Select(el => new InternetKillSwitchWhitelistAppElement
            {
                Path = el.Path
            }));
            return collection;
        }

        private static SplitTunnelingAppCollection MapSplitTunnelingApps(IReadOnlyList<AppInfo> list)
        {
            var collection = new SplitTunnelingAppCollection();
            collection.AddRange(list.Select(el => new SplitTunnelingAppElement
            {
                Path = el.Path,
                AppType = el.AppType,
                Name = el.Name,
                StartupArgs = el.StartupArgs
            }));
            return collection;
        }

        private static List<AppInfo> Map(SplitTunnelingAppCollection collection)
        {
            return collection.Select(el => new AppInfo
            {
                Path = el.Path,
                AppType = el.AppType,
                Name = el.Name,
                StartupArgs = el.StartupArgs
            }).ToList();
        }

        private static UsersProxyStoreContainer Map(UserProxySettingStoreCollection collection)
        {
            // Materializes into an array before wrapping, so the container does not depend on the
            // configuration collection after Load returns.
            return new UsersProxyStoreContainer(collection.Select(el => new UserProxy
            {
                ProxyServer = el.ProxyServer,
                ProxyEnabled = el.ProxyEnabled,
                UserSecurityId = el.UserSecurityId
            }).ToArray());
        }

        private static UserProxySettingStoreCollection MapUsersProxySettings(IEnumerable<UserProxy> list)
        {
            var collection = new UserProxySettingStoreCollection();
            collection.AddRange(list.Select((el => new UserProxySettingStoreElement
            {
                ProxyServer = el.ProxyServer,
                ProxyEnabled = el.ProxyEnabled,
                UserSecurityId = el.UserSecurityId
            })));
            return collection;
        }

        private static PeriodicTasksTimesCollection Map(IDictionary<Guid, DateTime> times)
        {
            var collection = new PeriodicTasksTimesCollection();
            // Each dictionary entry becomes one element holding the task Guid and its timestamp.
            collection.AddRange(times.Select(el => new PeriodicTasksTimeElement
            {
                Key = el.Key,
                TimeStamp = el.Value
            }));
            return collection;
        }

        private static IDictionary<Guid, DateTime> Map(PeriodicTasksTimesCollection collection)
        {
            var dict = new Dictionary<Guid, DateTime>();
            foreach (var kvp in collection.Select(el => new KeyValuePair<Guid, DateTime>(el.Key, el.TimeStamp)))
            {
                // A repeated Guid in the file would make Add throw ArgumentException. Load does
                // not wrap that exception type, so it reaches the caller.
                dict.Add(kvp.Key, kvp.Value);
            }

            return dict;
        }

        #endregion
    }
}
