/*
 * Tests the settings endpoint and its neighbours against the shared service. Each setting is made
 * through the proxy and its effect on the firewall checked at once, then checked again from a new
 * container after Restart to show it was stored, then reset for the other tests. The file also
 * covers RestartManager restarting through the service's start, storage falling back to defaults
 * and deleting a damaged file, and a faulted call being posted to analytics once anonymous data is
 * allowed.
 */
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Liberation.Native.Firewall.Net;
using LorbeRel.Core.Vpn;
using LorbeRel.Service.Settings;
using LorbeRel.Service.Settings.ErrorHandler;
using LorbeRel.Service.Settings.Storage;
using LorbeRel.ServiceProxy.Restart;
using LorbeRel.ServiceProxy.Settings;
using Xunit;

namespace LorbeRel.Service.Tests
{
    [Collection("service")]
    public class SettingsTests
    {
        private readonly ServiceFixture _fixture;

        public SettingsTests(ServiceFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task SettingsManager_persists_each_setting_and_the_firewall_follows_them_after_a_restart()
        {
            var settings = _fixture.Channel<ISettingsProxy>("SettingsManager");
            var firewall = _fixture.Container.Resolve<Firewall>();
            // The two apps differ only in path case. After the restart, the reloaded list holds a
            // single app with the first path.
            await settings.SetKillSwitch(new KillSwitchSettingsProxy { Enabled = true, Applications = { new AppInfoProxy { Name = "mail", Path = "/opt/mail" }, new AppInfoProxy { Path = "/OPT/MAIL" } } });
            await settings.SetInternetKillSwitch(new InternetKillSwitchSettingsProxy { Enabled = true, WhitelistApps = { "/opt/allowed" } });
            // With the internet kill switch on, the internet is blocked. Pausing lifts the block
            // and unpausing restores it.
            Assert.False(firewall.IsInternetEnabled());
            await settings.PauseInternetKillSwitch();
            Assert.True(firewall.IsInternetEnabled());
            await settings.UnpauseInternetKillSwitch();
            Assert.False(firewall.IsInternetEnabled());
            Assert.Contains("/opt/allowed", firewall.WhitelistedApps);
            await settings.SetLocalNetworkBlock(true);
            Assert.False(firewall.IsLocalNetworkEnabled());
            await settings.SetVpnTechnology(VpnTechnology.OpenVpn);
            // Choosing OpenVpn makes the firewall whitelist the named adapter.
            Assert.Equal("TAP-LorbeRel Windows Adapter", firewall.WhitelistedInterface);
            await settings.SetCanSendAnonymousData(false);
            await settings.SetUpdateChannel("beta");
            await settings.SetDeviceId("device-1");
            // The device id reaches the error handler's cache at once, without a restart.
            Assert.Equal("device-1", ServiceErrorHandlerSettingsCache.Instance.DeviceId);

            // Restart stops the service and starts a new container over the same settings file, so
            // everything checked after this comes from storage.
            _fixture.Restart();

            var reloaded = _fixture.Container.Resolve<ISettingsManager>();
            // The firewall resolved earlier belongs to the stopped container, so it is resolved
            // again from the new one.
            firewall = _fixture.Container.Resolve<Firewall>();
            Assert.Equal("/opt/mail", reloaded.GetKillSwitchSettings().Apps.Single().Path);
            Assert.True(reloaded.GetInternetKillSwitchSettings().IsEnabled);
            Assert.Equal(VpnTechnology.OpenVpn, reloaded.GetVpnTechnology());
            Assert.False(reloaded.GetCanSendAnonymousData());
            Assert.Equal("beta", reloaded.GetUpdateChannel());
            // The stored switches are applied to the new firewall at start, without any new
            // setting call.
            Assert.False(firewall.IsInternetEnabled());
            Assert.False(firewall.IsLocalNetworkEnabled());

            // The restart reopened the endpoints, so a new channel is opened at the addresses the
            // new container holds.
            settings = _fixture.Channel<ISettingsProxy>("SettingsManager");
            // Empty settings and cleared blocks leave the shared service in a state the other
            // tests can rely on; the internet and local network are then open again.
            await settings.SetKillSwitch(new KillSwitchSettingsProxy());
            await settings.SetInternetKillSwitch(new InternetKillSwitchSettingsProxy());
            await settings.SetLocalNetworkBlock(false);
            await settings.SetVpnTechnology(VpnTechnology.MelranexLynx);
            Assert.True(firewall.IsInternetEnabled());
            Assert.True(firewall.IsLocalNetworkEnabled());
        }

        [Fact]
        public async Task RestartManager_restarts_the_service_through_its_start()
        {
            var before = _fixture.Container;

            // The call returns before the restart finishes. The loop waits up to ten seconds until
            // Container is non-null and different from the one taken before, since it can be null
            // in between.
            await _fixture.Channel<IRestartProxy>("RestartManager").RestartAfterUpdate();

            for (var i = 0; i < 100 && (_fixture.Container == null || _fixture.Container == before); i++)
            {
                Thread.Sleep(100);
            }

            Assert.NotSame(before, _fixture.Container);
            // The new container exists before its endpoints listen, so the test waits for them.
            _fixture.WaitUntilReady();
            Assert.True(await _fixture.Channel<ServiceProxy.ServiceChannelStatus.IServiceChannelStatusProxy>("ServiceChannelStatusManager").IsServiceReady());
        }

        [Fact]
        public void A_new_or_damaged_settings_file_reads_the_defaults()
        {
            // The random name means no file exists yet, so Load gives the defaults.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            var storage = new ServiceSettingsStorage(path);
            Assert.Equal(VpnTechnologyExtensions.DefaultVpnTechnology, storage.Load().VpnTechnology);

            // A truncated XML file stands for a damaged settings file.
            File.WriteAllText(path, "<configuration><serviceSettings");

            // The damaged file loads as defaults and is deleted.
            Assert.False(storage.Load().KillSwitchSettings.IsEnabled);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public async Task A_handled_service_error_reaches_the_analytics_url_once_anonymous_data_is_allowed()
        {
            var settings = _fixture.Channel<ISettingsProxy>("SettingsManager");
            await settings.SetCanSendAnonymousData(true);
            await settings.SetDeviceId("device-2");
            // A null setting makes the service fault; its error handler then posts the error.
            await Assert.ThrowsAnyAsync<FaultException>(() => settings.SetKillSwitch(null));

            // The post carries the exception type, handled=False, a count of 1, and the device id
            // set just before, which shows the new settings were used. The test polls for up to
            // five seconds.
            Assert.True(SpinWait.SpinUntil(() => _fixture.Requests.Any(request => request.StartsWith("POST /analytics/ type=System.ArgumentNullException&")
                && request.Contains("&handled=False&count=1&deviceId=device-2")), 5000));
        }
    }
}
