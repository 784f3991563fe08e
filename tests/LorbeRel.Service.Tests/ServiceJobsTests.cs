/*
 * Tests that drive the running service through the fixture's channels, one per endpoint, and check
 * both the answers and the state left in its Autofac container, request log, served files and log.
 * Every test is in the "service" collection, so they run one at a time and share the fixture and
 * its running service. State left by one test is visible to the next: events, help desk send
 * limits, proxy settings and served files. Two tests restart the service and go on through
 * channels fetched again afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using LibMoose.Worker;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.Repositories;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.Core.Models.Notifications.Connection;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Service.Settings;
using LorbeRel.ServiceProxy.Action;
using LorbeRel.ServiceProxy.Certificates;
using LorbeRel.ServiceProxy.Events;
using LorbeRel.ServiceProxy.HelpDesk;
using LorbeRel.ServiceProxy.LibMoose;
using LorbeRel.ServiceProxy.RemoteConfig;
using LorbeRel.ServiceProxy.Session;
using LorbeRel.ServiceProxy.SplitTunneling;
using LorbeRel.ServiceProxy.ThreatProtection;
using LorbeRel.ServiceProxy.UserProxySettings;
using Xunit;

namespace LorbeRel.Service.Tests
{
    [Collection("service")]
    public class ServiceJobsTests
    {
        /// <summary>
        /// The shared fixture: channels to the service's endpoints, its container, the HTTP
        /// requests it has seen, the files it serves and the log.
        /// </summary>
        private readonly ServiceFixture _fixture;

        public ServiceJobsTests(ServiceFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task SessionManager_GenerateGuid_replaces_the_session_that_later_events_carry()
        {
            // The session is read before and after GenerateGuid so the test can prove the id
            // changed and that the stored value follows.
            var session = _fixture.Channel<ISessionProxy>("SessionManager");
            var before = await session.GetSession();
            var created = await session.GenerateGuid();
            await _fixture.Container.Resolve<IMessagingBus>().RaiseEvent(new ConnectionStepReachedNotification("step"));

            Assert.NotEqual(before, created);
            Assert.Equal(created, await session.GetSession());
            Assert.Contains(await _fixture.Channel<IEventsProxy>("EventsManager").GetUnprocessedEvents(), e => e.Contains(created.ToString()));
        }

        [Fact]
        public async Task ActionsManager_returns_the_saved_actions_by_name()
        {
            var actions = _fixture.Channel<IActionProxy>("ActionsManager");
            await actions.SaveAction("rate", "{\"stars\": 5}");

            Assert.Equal(new[] { "{\"stars\": 5}" }, await actions.GetActions("rate"));
            // An unknown name gives an empty result, not null or a fault.
            Assert.Empty(await actions.GetActions("unknown"));
        }

        [Fact]
        public async Task EventsManager_returns_bus_events_once_and_keeps_the_last_three_of_a_type()
        {
            var events = _fixture.Channel<IEventsProxy>("EventsManager");
            // Cleared first because earlier tests on the shared service leave bus events behind.
            await events.ClearUnprocessedEvents();
            await _fixture.Container.Resolve<IMessagingBus>().RaiseEvent(new ConnectionStepReachedNotification("step"));
            await events.SaveUnprocessedEvent("{\"saved\": 1}");

            var unprocessed = (await events.GetUnprocessedEvents()).ToList();
            Assert.Contains(unprocessed, e => e.Contains(nameof(ConnectionStepReachedNotification)));
            Assert.Contains("{\"saved\": 1}", unprocessed);
            // A second read no longer has the saved event: GetUnprocessedEvents hands each event
            // out once.
            Assert.DoesNotContain("{\"saved\": 1}", await events.GetUnprocessedEvents());

            // Four events of one type are saved; only the newest three are kept, in save order, so
            // "1" is dropped and the result is "2", "3", "4".
            foreach (var n in new[] { "1", "2", "3", "4" })
            {
                await events.SaveEvent(n, "type");
            }

            Assert.Equal(new[] { "2", "3", "4" }, await events.GetEvents("type"));
        }

        [Fact]
        public async Task HelpDeskManager_sends_the_ticket_with_attachments_and_calls_back()
        {
            var callback = new HelpDeskCallback();
            // A duplex channel, because the outcome of SendFeedback comes back through
            // IHelpDeskCallback rather than as the call's result.
            var helpDesk = _fixture.DuplexChannel<IHelpDeskProxy>(callback, "HelpDeskManager");
            // Registered before sending, so the service's callback reaches this client's
            // HelpDeskCallback.
            await helpDesk.RegisterCallback();
            // Creates <random>/Temp under the temp path and keeps its parent as the settings base
            // path; the attachment goes into that Temp folder, the only place the next test shows
            // is accepted.
            var basePath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Temp")).Parent.FullName;
            var attachment = Path.Combine(basePath, "Temp", "shot.png");
            File.WriteAllText(attachment, "screenshot");
            // Before any report is sent, a bug report is allowed.
            Assert.True(await helpDesk.CanSendFeedback(FeedbackFormTypes.BugReport));

            await helpDesk.SendFeedback(new FeedbackArgs
            {
                Name = "Ann", Email = "ann@example.com", Subject = "Slow", Message = "It is slow", FeedbackType = FeedbackFormTypes.BugReport,
                Attachments = { new Attachment { Name = "shot.png", Path = attachment, Type = AttachmentTypes.Image } },
                SendDiagnosticsLogs = true,
                DiagnosticsSettings = new Liberation.Diagnostics.Core.DiagnosticsSettings { SettingsBasePath = basePath }
            });

            // Waits up to ten seconds for the callback; Args is read only after the semaphore is
            // taken.
            Assert.True(callback.Received.Wait(10000));
            Assert.True(callback.Args.Success);
            Assert.Equal(1, callback.Args.ImagesCount);
            // With one attachment and SendDiagnosticsLogs set, the request log must show exactly
            // two upload posts.
            Assert.Equal(2, _fixture.Requests.Count(r => r.StartsWith("POST /helpdesk/api/v2/uploads.json")));
            Assert.Contains(_fixture.Requests, r => r.StartsWith("POST /helpdesk/api/v2/requests.json") && r.Contains("It is slow"));
            // After one bug report, another bug report is refused while plain feedback is still
            // allowed, so the limit is per feedback type.
            Assert.False(await helpDesk.CanSendFeedback(FeedbackFormTypes.BugReport));
            Assert.True(await helpDesk.CanSendFeedback(FeedbackFormTypes.Feedback));
        }

        [Fact]
        public async Task HelpDeskManager_calls_back_failure_when_an_attachment_is_missing_or_outside_the_users_temp_folder()
        {
            var callback = new HelpDeskCallback();
            var helpDesk = _fixture.DuplexChannel<IHelpDeskProxy>(callback, "HelpDeskManager");
            await helpDesk.RegisterCallback();
            // No Temp folder is created here, so both paths tried below fall outside an existing
            // users' temp folder or point at no file.
            var basePath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var outside = Path.Combine(basePath, "notes.txt");
            File.WriteAllText(outside, "notes");

            // The two failing cases: a file that does not exist under Temp, and an existing file
            // placed directly in the base path.
            foreach (var path in new[] { Path.Combine(basePath, "Temp", "gone.png"), outside })
            {
                await helpDesk.SendFeedback(new FeedbackArgs
                {
                    FeedbackType = FeedbackFormTypes.ConnectionIssue, Attachments = { new Attachment { Name = "shot.png", Path = path } },
                    DiagnosticsSettings = new Liberation.Diagnostics.Core.DiagnosticsSettings { SettingsBasePath = basePath }
                });

                // Each callback releases the semaphore once, so each pass of the loop takes
                // exactly the callback its own send produced.
                Assert.True(callback.Received.Wait(10000));
                Assert.False(callback.Args.Success);
            }

            // Failed sends do not use up the allowance for their feedback type.
            Assert.True(await helpDesk.CanSendFeedback(FeedbackFormTypes.ConnectionIssue));
        }

        [Fact]
        public async Task CertificatesManager_stores_the_certificate_as_trusted()
        {
            var certificate = new X509Certificate2(Convert.FromBase64String("MIICDDCCAXWgAwIBAgIUd6N+3DWcrqq8LrlFsBc50XmqxncwDQYJKoZIhvcNAQELBQAwGDEWMBQGA1UEAwwNTG9yYmVSZWwgdGVzdDAeFw0yNjEyMTMyMTI2MzFaFw0zNjEyMTAyMTI2MzFaMBgxFjAUBgNVBAMMDUxvcmJlUmVsIHRlc3QwgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAJgzEuCofdIToqQsR1ROiC/eIgwmQToU5v27w6EKGuIi9mx1eYVw6YuK6f7dSoAxZAVng94zWezahTFUbEqHBmgaLVHOIKmVTrj0sftt1SToa2q85ElkP+p7KMQTt31a8THoSCu8H2+7XloBcxHgKQ4eMkNTL+Y9s7RAS5g96iSdAgMBAAGjUzBRMB0GA1UdDgQWBBRSYhPxIaOEnTgXdbSj0GN7/BfquTAfBgNVHSMEGDAWgBRSYhPxIaOEnTgXdbSj0GN7/BfquTAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4GBAG5qTnCSprCi5HN+p5cvxtxXFIotm1wnS8wG8LDifC7+MbvqyuD/i6vGBSgw2avfti4sT14ntuEvpZza//17yETGAOAstRMpPKZV4c/vEvderxbV2GfQIE7OIbIAF4epAnx8iFVycpZ0qSBjGel5YrCFjskWFzvhjUoS7Puw4n6w"));

            // Mono's DataContractSerializer cannot write an X509Certificate2 (PlatformNotSupportedException), so the
            // call goes to the instance the CertificatesManager endpoint serves.
            await _fixture.Container.Resolve<ICertificatesProxy>().AddTrustedCertificate(certificate);

            // Checked on the repository directly, not through a proxy call.
            Assert.True(_fixture.Container.Resolve<ICertificatesRepository>().IsTrusted(certificate));
        }

        [Fact]
        public async Task RemoteConfigManager_returns_the_served_value_or_the_default()
        {
            var remoteConfig = _fixture.Channel<IRemoteConfigProxy>("RemoteConfigManager");

            Assert.Equal("remote value", await remoteConfig.GetValue("testKey", "default"));
            // A key missing from the served config gives back the caller's default.
            Assert.Equal("default", await remoteConfig.GetValue("missingKey", "default"));

            // Once served, the config is kept in the local remote.json, which a new start falls back on.
            var served = _fixture.Files["/configs/remote.json"];
            // The served file is removed so the restarted service cannot fetch it and must read
            // what it stored locally.
            _fixture.Files.Remove("/configs/remote.json");
            _fixture.Restart();
            Assert.Equal("remote value", await _fixture.Channel<IRemoteConfigProxy>("RemoteConfigManager").GetValue("testKey", "default"));
            // Put back so later tests on the shared fixture are served the config again.
            _fixture.Files["/configs/remote.json"] = served;
        }

        [Fact]
        public async Task ThreatProtection_without_a_service_manager_faults_each_call_and_the_service_runs_on()
        {
            // Mono's ServiceController has no service manager: GetServices throws NotImplementedException, which the
            // service's error handler logs and answers with a fault carrying its message.
            var threatProtection = _fixture.Channel<IThreatProtectionProxy>("ThreatProtection");
            // The fault's expected text is the message of a NotImplementedException built with no
            // arguments.
            var message = new NotImplementedException().Message;
            Assert.Equal(message, (await Assert.ThrowsAnyAsync<FaultException>(() => threatProtection.IsRunning())).Message);
            Assert.Equal(message, (await Assert.ThrowsAnyAsync<FaultException>(() => threatProtection.StartThreatProtectionService())).Message);
            Assert.Equal(message, (await Assert.ThrowsAnyAsync<FaultException>(() => threatProtection.StopThreatProtectionService())).Message);
            // Polls up to five seconds for exactly three logged handled errors, one per call,
            // since the logging need not be done when the fault reaches the client.
            Assert.True(SpinWait.SpinUntil(() => _fixture.Log.Logs.Count(line => line.Contains("Service handled error " + typeof(NotImplementedException))) == 3, 5000));
            // After three faulted calls the service still answers on another endpoint and reports
            // itself ready.
            Assert.True(await _fixture.Channel<ServiceProxy.ServiceChannelStatus.IServiceChannelStatusProxy>("ServiceChannelStatusManager").IsServiceReady());
        }

        [Fact]
        public async Task SplitTunnelingManager_stores_the_settings_and_reports_the_driver()
        {
            var splitTunneling = _fixture.Channel<ISplitTunnelingProxy>("SplitTunnelingManager");

            await splitTunneling.SetSplitTunnelingSettings(new SplitTunnelingSettingsProxy
            {
                SplitTunnelingEnabled = true, ServiceSplitTunnelingMode = ServiceSplitTunnelingMode.Inverted,
                Apps = { new ServiceProxy.Settings.AppInfoProxy { Name = "game", Path = "/opt/game" } }
            });

            // Read from the settings manager in the container, to show the proxy call stored the
            // mode and the app's path.
            var stored = _fixture.Container.Resolve<ISettingsManager>().GetSplitTunnelingSettings();
            Assert.Equal(ServiceSplitTunnelingMode.Inverted, stored.ServiceSplitTunnelingMode);
            Assert.Equal("/opt/game", stored.Apps.Single().Path);
            Assert.Equal(SplitTunnelingStatus.Available, await splitTunneling.GetSplitTunnelingStatus());
        }

        [Fact]
        public async Task LibMoose_starts_the_worker_once_and_toggles_sending()
        {
            var libMoose = _fixture.Channel<ILibMooseProxy>("LibMoose");
            // Cast to the concrete WorkerStarter to read the values the worker was started with.
            var worker = (WorkerStarter)_fixture.Container.Resolve<IWorkerStarter>();

            Assert.True(await libMoose.StartLibMooseWorker("/tmp/analytics.db", false));
            // A second start finds the worker running: it answers true and the first start's settings stay.
            Assert.True(await libMoose.StartLibMooseWorker("/tmp/other.db", true));
            Assert.Equal("/tmp/analytics.db", worker.DatabasePath);
            // The URL is not an argument of the call; it comes from the service's own
            // configuration.
            Assert.Equal("https://applytics.localhost:48660", worker.Url);
            // False comes from the first start's argument; the second start's true was ignored.
            Assert.False(worker.SendEvents);

            Assert.True(await libMoose.ToggleEventSend(true));
            Assert.True(worker.SendEvents);
        }

        [Fact]
        public async Task UserProxyManager_stores_the_previous_proxy_and_the_service_start_restores_it_and_switches_a_threat_protection_proxy_off()
        {
            // Two user SIDs: the first gets a previous proxy stored, the second only has the local
            // proxy on port 16420 applied.
            const string sid = "S-1-5-21-100-200-300-1001", left = "S-1-5-21-100-200-300-1002";
            var proxies = _fixture.Channel<IUserProxySettingsProxy>("UserProxyManager");
            Assert.True(await proxies.ApplyProxySettings(sid, "old.example:3128", true));
            Assert.True(await proxies.ApplyProxySettings(left, "127.0.0.1:16420", true));

            // Stores the user's current proxy, old.example:3128, in the repository before applying
            // the local one.
            Assert.True(await proxies.ApplyAndStorePreviousProxySettings(sid, "127.0.0.1:16420", true));
            Assert.Equal("127.0.0.1:16420", (await proxies.GetProxySettings(sid)).Host);
            Assert.Equal("old.example:3128", _fixture.Container.Resolve<IUserProxyRepository>().Get(sid).ProxyServer);

            // The service start is what restores stored proxies and switches off the local one on
            // other users.
            _fixture.Restart();

            proxies = _fixture.Channel<IUserProxySettingsProxy>("UserProxyManager");
            Assert.Equal("old.example:3128", (await proxies.GetProxySettings(sid)).Host);
            // The stored entry is removed once restored, so a later RestoreProxySettings has
            // nothing to restore and returns false.
            Assert.Null(_fixture.Container.Resolve<IUserProxyRepository>().Get(sid));
            Assert.False(await proxies.RestoreProxySettings(sid));
            // The second SID, which had only the local proxy and nothing stored, ends with its
            // proxy disabled.
            Assert.False((await proxies.GetProxySettings(left)).Enabled);
        }

        /// <summary>
        /// With UseSynchronizationContext off, WCF does not post OnCallback to the context captured
        /// when the channel opened; the test blocks in Received.Wait, so a posted callback might
        /// never run.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false)]
        private sealed class HelpDeskCallback : IHelpDeskCallback
        {
            /// <summary>
            /// Starts at zero: every OnCallback adds one and every Wait takes one, so callbacks and
            /// waits pair up in order.
            /// </summary>
            public SemaphoreSlim Received { get; } = new SemaphoreSlim(0);

            public CallbackArgs Args { get; private set; }

            public void OnCallback(CallbackArgs args)
            {
                // Args is set before Release so a waiter that wakes on the semaphore reads this
                // callback's arguments.
                Args = args;
                Received.Release();
            }
        }
    }
}
