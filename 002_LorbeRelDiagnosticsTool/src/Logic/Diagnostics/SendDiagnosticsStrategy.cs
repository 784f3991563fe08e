/*
 * Has LorbeRelDiagnostics build the diagnostics archive from the given settings. It then attaches
 * the archive to a help desk ticket, whose subject and message come from the resources, and
 * returns the ticket number the help desk client reports. The token is checked once, after the
 * archive exists and before anything is sent.
 */
using Caliburn.Micro;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Liberation.Diagnostics.Core;
using Liberation.Diagnostics.Diagnostics;
using Liberation.HelpDesk;
using Liberation.HelpDesk.Contracts;
using LorbeRel.DiagnosticsTool.Logic.Logging;
using LorbeRel.DiagnosticsTool.Properties;

namespace LorbeRel.DiagnosticsTool.Logic.Diagnostics
{
    /// <summary>
    /// Builds the diagnostics archive and sends it as a help desk ticket.
    /// </summary>
    public class SendDiagnosticsStrategy
    {
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
        private readonly LorbeRelDiagnostics _diagnostics;
        private readonly IHelpDeskClient _helpDeskClient;

        public SendDiagnosticsStrategy(LorbeRelDiagnostics diagnostics, IHelpDeskClient helpDeskClient)
        {
            _diagnostics = diagnostics;
            _helpDeskClient = helpDeskClient;
        }

        /// <summary>Returns the number of the created ticket.</summary>
        public async Task<int> Execute(DiagnosticsSettings settings, CancellationToken token)
        {
            _logger.Info("Creating diagnostics archive");
            var archivePath = await _diagnostics.CreateArchive(settings);
            // The token is not handed to archive creation or to SendTicket, so cancellation takes
            // effect only at this point.
            token.ThrowIfCancellationRequested();

            // The stream stays open until SendTicket completes, because the attachment reads from
            // it.
            using (var archive = File.OpenRead(archivePath))
            {
                var ticket = new TicketRequest
                {
                    Subject = Properties.Resources.DiagnosticsTicketSubject,
                    Message = Properties.Resources.DiagnosticsTicketMessage
                };
                // The attachment carries only the archive's file name, not its full path.
                ticket.Attachments.Add(new Attachment { Name = Path.GetFileName(archivePath), Data = archive });

                _logger.Info("Sending diagnostics");
                var ticketNumber = await _helpDeskClient.SendTicket(ticket);
                _logger.Info($"Diagnostics sent, ticket {ticketNumber}");

                return ticketNumber;
            }
        }
    }
}
