/*
 * Sends user feedback as a help desk ticket, opening each listed attachment (and, if asked, a
 * generated diagnostics archive) as a file stream. It records when each form type was last sent so
 * that CanSendFeedback can throttle repeats. SendFeedback gathers every opened stream into one
 * list, and its finally block closes them whether the send succeeds or fails. LastSentDates is the
 * state shared by UpdateLastSentDate, which writes it, and CanSendFeedback, which reads it.
 */
using Liberation.Diagnostics.Core;
using Liberation.Diagnostics.Diagnostics;
using Liberation.HelpDesk;
using Liberation.HelpDesk.Contracts;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Assembly;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using HelpDeskAttachment = Liberation.HelpDesk.Contracts.Attachment;
using InstallerAttachment = LorbeRel.Core.Models.HelpDesk.Attachment;

namespace LorbeRel.Service.HelpDesk
{
    public class HelpDeskManager
    {
        private readonly IHelpDeskClient _helpDeskClient;
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        /// <summary>
        /// Cooldown per form type: with 5, a send stamped 10:00 allows the next one only after
        /// 10:05.
        /// </summary>
        private static int FeedbackFrequencyInMinutes = 5;

        public List<FeedbackSentHistoryEntry> LastSentDates { get; set; } = new List<FeedbackSentHistoryEntry>();

        public HelpDeskManager(IHelpDeskClient helpDeskClient)
        {
            _helpDeskClient = helpDeskClient;
        }

        /// <summary>
        /// Any failure is logged and reported as false instead of being thrown.
        /// </summary>
        public async Task<bool> SendFeedback(FeedbackArgs args)
        {
            _log.Info("Sending bug report from service");
            // Every opened stream is collected here so the finally block can close it.
            var fileStreams = new List<FileStream>();
            try
            {
                var ticket = new TicketRequest
                {
                    Name = args.Name,
                    Subject = args.Subject,
                    Message = args.Message,
                    Email = args.Email
                };

                foreach (var attachment in args.Attachments)
                {
                    // The service reads with its own rights, so an attachment is taken only from
                    // the user's temp folder.
                    var userTempFolder = Path.GetFullPath(UserTempFolder(args.DiagnosticsSettings.SettingsBasePath)) + Path.DirectorySeparatorChar;
                    var path = Path.GetFullPath(attachment.Path);
                    // The trailing separator keeps a sibling such as "Temp2" from matching the
                    // prefix, and both sides are full paths, so ".." segments are resolved before
                    // comparing.
                    if (!path.StartsWith(userTempFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        // The catch below handles this, so one rejected attachment fails the whole
                        // send, and streams opened so far are still closed.
                        throw new UnauthorizedAccessException($"Attachment {attachment.Name} is outside the user's temp folder");
                    }

                    var fileStream = new FileStream(path, FileMode.Open);
                    ticket.Attachments.Add(new HelpDeskAttachment
                    {
                        Data = fileStream,
                        Name = attachment.Name
                    });
                    // Left open because the ticket holds the stream as its data until SendTicket
                    // runs.
                    fileStreams.Add(fileStream);
                }

                if (args.SendDiagnosticsLogs)
                {
                    _log.Info($"Attaching diagnostics. Include installed apps: {args.DiagnosticsSettings.IncludeInstalledApps}");
                    // Null means no archive was produced, so there is nothing extra to close.
                    var newStream = await AttachDiagnostics(ticket, args.DiagnosticsSettings);
                    if (newStream != null)
                    {
                        fileStreams.Add(newStream);
                    }
                }

                _log.Info($"Sending feedback with {fileStreams.Count} attachments...");
                var ticketId = await _helpDeskClient.SendTicket(ticket);
                _log.Info($"Ticket with id {ticketId} has been created!");

                // Reached only after SendTicket returns, so a failed send leaves the cooldown
                // unchanged.
                UpdateLastSentDate(args.FeedbackType);

                return true;
            }
            catch (Exception e)
            {
                _log.ErrorException("Feedback sending failed: " + e.Message, e);
                return false;
            }
            finally
            {
                _log.Info("Closing file streams.");
                // Runs after SendTicket has been awaited, so the client has finished with the
                // streams by then.
                fileStreams.ForEach(f => f.Close());
            }
        }

        /// <summary>
        /// Builds the diagnostics archive from the app, service and diagnostics folders and adds it
        /// as "DiagnosticsArchive.zip". The caller takes ownership of the returned stream.
        /// </summary>
        private async Task<FileStream> AttachDiagnostics(TicketRequest ticket, DiagnosticsSettings settings)
        {
            if (ticket != null)
            {
                var diagnostics = new LorbeRelDiagnostics(AppLogsFolder(settings.SettingsBasePath),
                    ServiceLogsFolder(),
                    DiagnosticsFolder(),
                    UserTempFolder(settings.SettingsBasePath),
                    AppFolder(settings.SettingsBasePath));

                var archivePath = await diagnostics.CreateArchive(settings);

                // A blank path or a missing file adds no attachment and returns null.
                if (!archivePath.IsNullOrWhiteSpace() && File.Exists(archivePath))
                {
                    var archiveStream = File.OpenRead(archivePath);
                    ticket.Attachments.Add(new HelpDeskAttachment
                    {
                        Name = "DiagnosticsArchive.zip",
                        Data = archiveStream
                    });

                    return archiveStream;
                }
            }

            return null;
        }

        public bool CanSendFeedback(FeedbackFormTypes type)
        {
            if (!LastSentDates.Any())
            {
                return true;
            }

            // A type with no entry yields an empty sequence, and All on an empty sequence is true,
            // so that type may send.
            var lastSentDateByFormType = LastSentDates.Where(x => x.Type == type);

            // The comparison is strict: a form sent at 10:00 is still blocked at exactly 10:05.
            return lastSentDateByFormType
                .All(x => x.Date.AddMinutes(FeedbackFrequencyInMinutes) < DateTime.Now);
        }

        private void UpdateLastSentDate(FeedbackFormTypes type)
        {
            _log.Info($"Updating {type} form last send date");

            var sentDateEntryByType = LastSentDates.FirstOrDefault(x => x.Type == type);
            if (sentDateEntryByType == null)
            {
                // The first send of a type adds its entry, and later sends overwrite the date, so
                // this method never adds a second entry for the same type.
                LastSentDates.Add(new FeedbackSentHistoryEntry { Type = type, Date = DateTime.Now });
            }
            else
            {
                sentDateEntryByType.Date = DateTime.Now;
            }

            _log.Info($"{type} form last send date updated");
        }

        private string DiagnosticsFolder()
        {
            // Resolved against the entry assembly's directory and kept with a trailing separator.
            return Path.Combine(SandboxAssembliesCache.EntryAssemblyDirectory(), "Diagnostics\\");
        }

        private string ServiceLogsFolder()
        {
            // Machine-wide program data, unlike the per-user log folder built from the base path.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorbeRel", "logs");
        }

        private string AppLogsFolder(string basePath)
        {
            return Path.Combine(basePath, "LorbeRel", "logs");
        }

        private string AppFolder(string basePath)
        {
            return Path.Combine(basePath, "LorbeRel");
        }

        private string UserTempFolder(string basePath)
        {
            // The same folder serves as the only allowed attachment root and as the temp source
            // for diagnostics.
            return Path.Combine(basePath, "Temp");
        }
    }
}
