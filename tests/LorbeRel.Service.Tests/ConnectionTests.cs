/*
 * Drives the connection manager end to end through a duplex WCF channel whose callback queues each
 * reported state. A UDP connect writes a config file built from the served template, turns leak
 * protection on and applies the split tunnelling set before it, which then follows setting changes
 * while connected and is cleared on disconnect. A connect whose credentials carry keys puts them
 * in its config. A connect lacking those keys faults and reports the same message through
 * OnErrorOccured. The engine, firewall and driver are resolved from the service's own container to
 * check state the proxies don't expose.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Liberation.Native.Firewall.Net;
using Liberation.SplitTunneling;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.ServiceProxy.SplitTunneling;
using LorbeRel.ServiceProxy.Vpn;
using Xunit;

namespace LorbeRel.Service.Tests
{
    [Collection("service")]
    public class ConnectionTests
    {
        private readonly ServiceFixture _fixture;

        public ConnectionTests(ServiceFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task Connect_builds_the_protocols_config_and_reports_each_state_to_the_callback()
        {
            var callback = new Callback();
            var manager = _fixture.DuplexChannel<IVpnConnectionManagerProxy>(callback, "ConnectionManager");
            // State events reach the callback only after this registration; without it every
            // WaitFor would time out.
            await manager.RegisterCallback();
            var engine = _fixture.Container.Resolve<VpnConnectionManager>();
            var firewall = _fixture.Container.Resolve<Firewall>();
            var splitTunneling = _fixture.Channel<ISplitTunnelingProxy>("SplitTunnelingManager");
            // The cast to the concrete manager gives access to CurrentSettings, which is null
            // while the driver is off.
            var driver = (SplitTunnelingManager)_fixture.Container.Resolve<ISplitTunnelingManager>();
            // Builds settings that are enabled unless the mode is Off, each with one app at
            // /opt/app.
            SplitTunnelingSettingsProxy SplitTunnelingSettings(ServiceSplitTunnelingMode mode) => new SplitTunnelingSettingsProxy
            {
                SplitTunnelingEnabled = mode != ServiceSplitTunnelingMode.Off,
                ServiceSplitTunnelingMode = mode,
                Apps = { new ServiceProxy.Settings.AppInfoProxy { Name = "app", Path = "/opt/app" } }
            };
            // Split tunnelling is set before connecting, so the connect itself has to apply it to
            // the driver.
            await splitTunneling.SetSplitTunnelingSettings(SplitTunnelingSettings(ServiceSplitTunnelingMode.Exception));

            await manager.Connect(Connection(VpnProtocolProxy.Udp));
            // WaitFor discards earlier states such as Connecting until Connected arrives.
            callback.WaitFor(VpnStateProxy.Connected);
            // For this protocol Config is a file path. Its text comes from the served template: a
            // proto line from the technology identifier and a remote line from the server address.
            Assert.Contains("proto openvpn_udp\nremote 10.1.2.3", File.ReadAllText(engine.VpnStatus.Connection.Config));
            Assert.Equal(VpnStateProxy.Connected, (await manager.GetCurrentConnection()).State);
            Assert.True(firewall.LeakProtectionEnabled);
            Assert.Equal("/opt/app", driver.CurrentSettings?.Apps.Single().Path);

            // Switching split tunnelling off while connected turns the driver off.
            await splitTunneling.SetSplitTunnelingSettings(SplitTunnelingSettings(ServiceSplitTunnelingMode.Off));
            // Turning the mode Off clears the driver's settings, and turning it on again while
            // connected restores them.
            Assert.Null(driver.CurrentSettings);
            await splitTunneling.SetSplitTunnelingSettings(SplitTunnelingSettings(ServiceSplitTunnelingMode.Exception));
            Assert.NotNull(driver.CurrentSettings);

            // Disconnecting undoes both effects of the connect: leak protection goes off and the
            // driver's settings are cleared.
            await manager.Disconnect();
            callback.WaitFor(VpnStateProxy.Disconnected);
            Assert.False(firewall.LeakProtectionEnabled);
            Assert.Null(driver.CurrentSettings);

            // This protocol needs key credentials, so a second connect adds them as metadata.
            var lynx = Connection(VpnProtocolProxy.MelranexLynx);
            lynx.VpnCredentials.Add(new VpnCredentialsProxy
            {
                Protocol = VpnProtocol.MelranexLynx,
                Metadata = { ["private_key"] = "user-key", ["public_key"] = "server-key" }
            });
            await manager.Connect(lynx);
            callback.WaitFor(VpnStateProxy.Connected);
            // For this protocol Config holds the config text itself, with the private key taken
            // from the credentials' metadata.
            Assert.Contains("PrivateKey = user-key", engine.VpnStatus.Connection.Config);
            Assert.Contains("Endpoint = 10.1.2.3:51820", engine.VpnStatus.Connection.Config);
            // The test ends disconnected so the next test that shares the service starts from that
            // state.
            await manager.Disconnect();
            callback.WaitFor(VpnStateProxy.Disconnected);
        }

        [Fact]
        public async Task Connect_with_an_invalid_connection_raises_OnErrorOccured()
        {
            var callback = new Callback();
            var manager = _fixture.DuplexChannel<IVpnConnectionManagerProxy>(callback, "ConnectionManager");
            await manager.RegisterCallback();

            // The base connection has no key credentials, so the connect faults and the caller
            // gets the error as a FaultException.
            var fault = await Assert.ThrowsAnyAsync<FaultException>(() => manager.Connect(Connection(VpnProtocolProxy.MelranexLynx)));

            // The error callback arrives separately from the fault, so the test waits up to ten
            // seconds on the semaphore that OnErrorOccured releases.
            Assert.True(callback.Error.Wait(10000));
            Assert.Equal(callback.ErrorArgs.Error.ErrorMessage, fault.Message);
            Assert.Equal(VpnStateProxy.Error, callback.ErrorArgs.State);
            // The callback reports the Error state, while the engine itself is left Disconnected
            // after the failed connect.
            Assert.Equal(VpnState.Disconnected, _fixture.Container.Resolve<VpnConnectionManager>().VpnStatus.State);
        }

        /// <summary>
        /// Base connection with no credentials list entries; only the key-based protocol needs
        /// more, which the first test adds.
        /// </summary>
        private static VpnConnectionProxy Connection(VpnProtocolProxy protocol) => new VpnConnectionProxy
        {
            ServerIp = "10.1.2.3", DomainName = "de1.example", ServerDomain = "de1.example", VpnProtocol = protocol,
            UserName = "user", Password = "password", DnsHosts = new List<string> { "10.9.9.9" }
        };

        /// <summary>
        /// Callbacks run on WCF threads, several at once if needed, instead of being queued to the
        /// test's synchronization context, so they keep arriving while the test thread blocks in
        /// WaitFor.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private sealed class Callback : IVpnEventsCallback
        {
            /// <summary>
            /// Buffers states in arrival order; WaitFor consumes them, so each call sees only
            /// states reported after the last one it took.
            /// </summary>
            private readonly BlockingCollection<VpnStateProxy> _states = new BlockingCollection<VpnStateProxy>();

            /// <summary>
            /// Starts at zero and gains one count per reported error.
            /// </summary>
            public SemaphoreSlim Error { get; } = new SemaphoreSlim(0);

            public VpnErrorOccuredArgsProxy ErrorArgs { get; private set; }

            /// <summary>
            /// Each take waits up to ten seconds. States other than the one wanted are dropped:
            /// with Connecting and then Connected queued, WaitFor(Connected) drops Connecting and
            /// returns. If ten seconds pass with no new state, the test fails.
            /// </summary>
            public void WaitFor(VpnStateProxy state)
            {
                while (_states.TryTake(out var next, 10000))
                {
                    if (next == state)
                    {
                        return;
                    }
                }

                Assert.Fail($"no {state} callback");
            }

            public void OnStateChanged(VpnStateChangedArgsProxy e) => _states.Add(e.State);

            public void OnErrorOccured(VpnErrorOccuredArgsProxy e)
            {
                ErrorArgs = e;
                Error.Release();
            }

            public void OnVpnReconnectOnErrorOccurred(VpnReconnectOnErrorOccurredEventArgsProxy e)
            {
            }
        }
    }
}
