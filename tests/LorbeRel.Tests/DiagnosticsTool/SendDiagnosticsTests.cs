/*
 * Drives the send-diagnostics flow with a dialog manager that answers as the user would, and a
 * fake server behind a real ZendeskApi. Declining the warning uploads nothing and leaves the
 * button enabled. Agreeing uploads a zip of the app's logs and posts a request naming the upload
 * token. It then shows the report-sent popup with the returned ticket number. The tick from the
 * declined run must not carry over: the archive has no installed-apps entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using Liberation.HelpDesk;
using Liberation.HelpDesk.Zendesk;
using LorbeRel.DiagnosticsTool.UI;
using LorbeRel.DiagnosticsTool.ViewModels;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class SendDiagnosticsTests
    {
        [Fact]
        public async Task Agreeing_to_the_warning_sends_the_archive_of_the_app_logs_and_shows_the_ticket_declining_sends_nothing()
        {
            // The app's logs are in local app data, which XDG_DATA_HOME moves here.
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            var data = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(data, "LorbeRel", "logs"));
            File.WriteAllText(Path.Combine(data, "LorbeRel", "logs", "app.log"), "app line");
            // Set only while the container is built and restored before the view model is
            // resolved. The archive check below therefore passes only if the logs location is read
            // during the build.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            var (helpDesk, windows) = (new HelpDeskServer(), new Dialogs());
            using var container = DiagnosticsToolContainerTests.BuildContainer(b =>
            {
                b.RegisterInstance(windows).As<IWindowManager>();
                // The fake handler sits inside an HttpClient with a localhost base address, so the
                // API's relative calls reach HelpDeskServer and not the network.
                b.RegisterType<ZendeskApi>().As<IHelpDesk>().WithParameter("client", new HttpClient(helpDesk) { BaseAddress = new Uri("http://localhost/") });
            });
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            var diagnostics = container.Resolve<DiagnosticsViewModel>();

            // The user ticks the installed apps, then declines.
            windows.Answer = dialog => { ((DiagnosticsWarningViewModel)dialog).IncludeInstalledApps = true; return false; };
            diagnostics.SendDiagnostics();
            Assert.Null(helpDesk.Upload);
            Assert.True(diagnostics.CanSendDiagnostics);

            // Next time the dialog asks afresh and the user agrees.
            windows.Answer = dialog => dialog is DiagnosticsWarningViewModel;
            diagnostics.SendDiagnostics();
            // Polls up to 200 times at 50 ms, about ten seconds, because the button is enabled
            // again only after the send finishes.
            for (var i = 0; i < 200 && !diagnostics.CanSendDiagnostics; i++)
            {
                await Task.Delay(50);
            }

            var popup = container.Resolve<ReportSentPopupViewModel>();
            // Three dialogs in all: the warnings at indices 0 and 1, then the popup, which must be
            // the same instance the container resolves.
            Assert.Equal(3, windows.Shown.Count);
            Assert.Same(popup, windows.Shown[2]);
            Assert.Equal(1234, popup.TicketNumber);
            // t1 is the token the fake returns from the upload call, so its presence shows the
            // request references the uploaded archive.
            Assert.Contains("\"uploads\":[\"t1\"]", helpDesk.Request);
            using var archive = new ZipArchive(new MemoryStream(helpDesk.Upload));
            // The log file is expected under the archive's app folder with its content unchanged.
            Assert.Equal("app line", new StreamReader(archive.GetEntry("app/app.log")!.Open()).ReadToEnd());
            Assert.Null(archive.GetEntry("installed-apps.txt"));
        }

        /// <summary>Shows a dialog as the user answers it.</summary>
        private sealed class Dialogs : IWindowManager
        {
            public List<object> Shown { get; } = new();

            public Func<object, bool> Answer { get; set; }

            /// <summary>
            /// Records the model and returns the configured answer as the dialog result, so Answer
            /// must be set before any dialog opens.
            /// </summary>
            public Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
            {
                Shown.Add(rootModel);
                return Task.FromResult<bool?>(Answer(rootModel));
            }

            /// <summary>
            /// Any plain window throws, so only dialogs are allowed in this flow.
            /// </summary>
            public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null) => throw new NotSupportedException();
        }

        /// <summary>Answers Zendesk's upload and request calls as the help desk server would.</summary>
        private sealed class HelpDeskServer : HttpMessageHandler
        {
            public byte[] Upload { get; private set; }

            public string Request { get; private set; }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Any path other than the upload endpoint is treated as the request-creation call.
                if (request.RequestUri.AbsolutePath == "/api/v2/uploads.json")
                {
                    Upload = await request.Content.ReadAsByteArrayAsync(cancellationToken);
                    // The body is kept for the archive checks, and the reply carries the token the
                    // request must reference.
                    return new HttpResponseMessage(HttpStatusCode.Created) { Content = new StringContent("{\"upload\":{\"token\":\"t1\"}}") };
                }

                Request = await request.Content.ReadAsStringAsync(cancellationToken);
                // The returned id is what the popup is expected to show as its ticket number.
                return new HttpResponseMessage(HttpStatusCode.Created) { Content = new StringContent("{\"request\":{\"id\":1234}}") };
            }
        }
    }
}
