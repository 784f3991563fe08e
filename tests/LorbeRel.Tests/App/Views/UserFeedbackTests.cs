/*
 * Checks that the diagnostics settings item opens two feedback modals through a recording window
 * manager, one for feedback and one for a bug report. Both send through a fake help desk. The fake
 * refuses bug reports, so only the feedback form's email, message and type should reach it. The
 * bug report modal should instead be marked as already sent.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.Application.Core.ViewModels.UserFeedback.Form.Modal;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.ServiceProxy.HelpDesk;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class UserFeedbackTests
{
    private sealed class HelpDesk : IHelpDeskProxy
    {
        public List<FeedbackArgs> Sent { get; } = new();
        public Task SendFeedback(FeedbackArgs args) { Sent.Add(args); return Task.CompletedTask; }
        /// <summary>
        /// Every form type except BugReport may be sent. This is what makes the second modal report
        /// that it was already sent.
        /// </summary>
        public Task<bool> CanSendFeedback(FeedbackFormTypes type) => Task.FromResult(type != FeedbackFormTypes.BugReport);
        public Task RegisterCallback() => Task.CompletedTask;
    }

    [Fact]
    public async Task TheDiagnosticsItemsFormSendsThroughTheHelpDeskUnlessThatReportWasAlreadySent()
    {
        var helpDesk = new HelpDesk();
        var windows = new Windows();
        using var container = AppContainer.Build(b =>
        {
            b.RegisterInstance(helpDesk).As<IHelpDeskProxy>();
            b.RegisterInstance(windows).As<IAppWindowManager>();
        });
        var diagnostics = container.Resolve<DiagnosticsViewModel>();

        await diagnostics.SendFeedback();
        await diagnostics.ReportBug();
        // Modals are taken in opening order: the feedback modal first, the bug report modal
        // second.
        var feedback = (FeedbackModalViewModel)windows.Shown[0];
        var bugReport = (FeedbackModalViewModel)windows.Shown[1];
        feedback.Email = "user@example.com";
        feedback.Message = "slow";
        await feedback.Send();
        // Sent with no email or message; nothing is expected to be recorded for it.
        await bugReport.Send();

        var sent = Assert.Single(helpDesk.Sent);
        Assert.Equal(("user@example.com", "slow", FeedbackFormTypes.Feedback), (sent.Email, sent.Message, sent.FeedbackType));
        Assert.True(feedback.IsSent);
        Assert.True(bugReport.IsAlreadySent);
    }
}
