/*
 * Tests what the service does on its own or in the background. At start it fetches both OpenVPN
 * templates from the fixture's local server and reports the missing driver to analytics. The app
 * kill switch ends a listed running process on disconnect only while the switch is not paused.
 * Both tests use the one running service of the "service" collection, so the kill switch is turned
 * off again at the end.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.Vpn;
using Xunit;

namespace LorbeRel.Service.Tests
{
    /// <summary>
    /// The collection shares one ServiceFixture, and so one running service, with the other classes
    /// in it; the fixture's assembly attribute turns off parallel runs, so these tests never
    /// overlap.
    /// </summary>
    [Collection("service")]
    public class BackgroundTests
    {
        private readonly ServiceFixture _fixture;

        public BackgroundTests(ServiceFixture fixture) => _fixture = fixture;

        [Fact]
        public void Start_updates_both_openvpn_templates_and_checks_the_driver()
        {
            // These requests are made during the fixture's start, before any test runs. The
            // trailing space is the empty body that Serve appends after the path.
            Assert.Contains("GET /configs/templates/ovpn/1.0/template.xslt ", _fixture.Requests);
            Assert.Contains("GET /configs/templates/ovpn_xor/1.0/template.xslt ", _fixture.Requests);
            // The driver report can arrive after start, so the test polls Requests for up to five
            // seconds for an analytics POST whose body starts with that exception type.
            Assert.True(SpinWait.SpinUntil(() => _fixture.Requests.Any(request => request.StartsWith("POST /analytics/ type=LorbeRel.Core.Errors.DriverUnavailableException&")), 5000));
        }

        [Fact]
        public async Task App_kill_switch_ends_the_listed_apps_on_disconnect_unless_paused()
        {
            // A copy of /bin/sleep under a fixed name gives the kill switch a process it can match
            // by path; overwrite lets later runs reuse the file.
            var app = Path.Combine(Path.GetTempPath(), "lrkilltest");
            File.Copy("/bin/sleep", app, true);
            var settings = _fixture.Channel<ISettingsProxy>("SettingsManager");
            var manager = _fixture.DuplexChannel<IVpnConnectionManagerProxy>(new NoCallback(), "ConnectionManager");
            await settings.SetKillSwitch(new KillSwitchSettingsProxy { Enabled = true, Applications = { new AppInfoProxy { Name = "lrkilltest", Path = app } } });
            // The process sleeps for 60 seconds, so any earlier exit is the kill switch's doing.
            using (var process = Process.Start(app, "60"))
            {
                await settings.PauseKillSwitch();
                await ConnectAndDisconnect(manager);
                // While the switch is paused, a disconnect must leave the process running; it is
                // still alive after one second.
                Assert.False(process.WaitForExit(1000));

                await settings.UnpauseKillSwitch();
                await ConnectAndDisconnect(manager);
                // Once the switch is unpaused, the next disconnect must end the process within ten
                // seconds.
                Assert.True(process.WaitForExit(10000));
            }

            // An empty settings object turns the switch off again for the tests that share the
            // service.
            await settings.SetKillSwitch(new KillSwitchSettingsProxy());
        }

        private static async Task ConnectAndDisconnect(IVpnConnectionManagerProxy manager)
        {
            await manager.Connect(new VpnConnectionProxy { ServerIp = "10.1.2.3", DomainName = "de1.example", VpnProtocol = VpnProtocolProxy.Tcp });
            await manager.Disconnect();
        }

        /// <summary>
        /// The duplex channel needs a callback object even though these tests wait for no events,
        /// so every event is dropped.
        /// </summary>
        private sealed class NoCallback : IVpnEventsCallback
        {
            public void OnStateChanged(VpnStateChangedArgsProxy e)
            {
            }

            public void OnErrorOccured(VpnErrorOccuredArgsProxy e)
            {
            }

            public void OnVpnReconnectOnErrorOccurred(VpnReconnectOnErrorOccurredEventArgsProxy e)
            {
            }
        }
    }
}
