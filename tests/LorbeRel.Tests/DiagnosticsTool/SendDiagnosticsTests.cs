using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Liberation.Diagnostics.Core;
using Liberation.Diagnostics.Diagnostics;
using Liberation.HelpDesk;
using Liberation.HelpDesk.Zendesk;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class SendDiagnosticsTests
    {
        [Fact]
        public async Task Archive_of_the_app_and_service_logs_is_sent_as_a_ticket()
        {
            var root = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(root, "app"));
            File.WriteAllText(Path.Combine(root, "app", "app.log"), "app line");
            Directory.CreateDirectory(Path.Combine(root, "service"));
            File.WriteAllText(Path.Combine(root, "service", "service.log"), "service line");
            var diagnostics = new LorbeRelDiagnostics(Path.Combine(root, "app"), Path.Combine(root, "service"),
                Path.Combine(root, "Diagnostics"), Path.Combine(root, "Temp"), root);
            var helpDesk = new HelpDeskServer();
            var strategy = new SendDiagnosticsStrategy(diagnostics,
                new HelpDeskClient(new ZendeskApi(new HttpClient(helpDesk) { BaseAddress = new System.Uri("http://localhost/") })));

            var settings = new DiagnosticsSettings { FoldersPaths = new[] { root } };
            var ticket = await strategy.Execute(settings, CancellationToken.None);

            Assert.Equal(1234, ticket);
            // A second send at once gets an archive of its own.
            Assert.Equal(1234, await strategy.Execute(settings, CancellationToken.None));
            Assert.Contains("\"uploads\":[\"t1\"]", helpDesk.Request);
            using var archive = new ZipArchive(new MemoryStream(helpDesk.Upload));
            Assert.Equal(new[] { "app/app.log", "folders.txt", "service/service.log" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n));
        }

        /// <summary>Answers Zendesk's upload and request calls as the help desk server would.</summary>
        private sealed class HelpDeskServer : HttpMessageHandler
        {
            public byte[] Upload { get; private set; }

            public string Request { get; private set; }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.RequestUri.AbsolutePath == "/api/v2/uploads.json")
                {
                    Upload = await request.Content.ReadAsByteArrayAsync(cancellationToken);
                    return new HttpResponseMessage(HttpStatusCode.Created) { Content = new StringContent("{\"upload\":{\"token\":\"t1\"}}") };
                }

                Request = await request.Content.ReadAsStringAsync(cancellationToken);
                return new HttpResponseMessage(HttpStatusCode.Created) { Content = new StringContent("{\"request\":{\"id\":1234}}") };
            }
        }
    }
}
