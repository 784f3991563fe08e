/*
 * Serves help-desk requests over WCF and, by inheriting ServiceErrorHandler, also acts as its own
 * error handler. Feedback is sent through the help-desk manager, and its outcome is then pushed to
 * the client through the callback object with a summary of the form.
 */
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.Service.Application;
using LorbeRel.ServiceProxy;
using LorbeRel.ServiceProxy.HelpDesk;

namespace LorbeRel.Service.HelpDesk
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class WinServiceHelpDeskProxy : ServiceErrorHandler, IHelpDeskProxy, IChannelRegister
    {
        private readonly HelpDeskManager _helpDeskManager;
        private readonly HelpDeskCallback _helpDeskCallback;

        public WinServiceHelpDeskProxy(HelpDeskManager helpDeskManager, HelpDeskCallback helpDeskCallback, ICrashReporting crashReporting) : base(crashReporting)
        {
            _helpDeskManager = helpDeskManager;
            _helpDeskCallback = helpDeskCallback;
        }

        public async Task SendFeedback(FeedbackArgs args)
        {
            var result = await _helpDeskManager.SendFeedback(args);

            // Attachments and FilledFields must be non-null, because Count and string.Join throw
            // on null. For example, FilledFields of Email and Subject becomes 'Email,Subject', and
            // a missing DiagnosticsSettings gives IncludeInstalledApps false.
            _helpDeskCallback.CallFeedbackSent(new CallbackArgs
            {
                Success = result,
                BugReportIssueType = args.BugReportIssueType,
                SendDiagnosticsLogs = args.SendDiagnosticsLogs,
                IncludeInstalledApps = args.DiagnosticsSettings?.IncludeInstalledApps ?? false,
                ImagesCount = args.Attachments.Count(x => x.Type == AttachmentTypes.Image),
                FilledFields = string.Join(",", args.FilledFields)
            });
        }

        public Task<bool> CanSendFeedback(FeedbackFormTypes type)
        {
            return Task.FromResult(_helpDeskManager.CanSendFeedback(type));
        }

        public Task RegisterCallback()
        {
            // Registration is handed to the callback object, and the task completes once Register
            // returns.
            _helpDeskCallback.Register();

            return Task.CompletedTask;
        }
    }
}
