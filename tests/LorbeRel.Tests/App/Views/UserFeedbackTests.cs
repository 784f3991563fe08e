using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Application.Core.ViewModels.UserFeedback.Form.Modal;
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
        public Task<bool> CanSendFeedback(FeedbackFormTypes type) => Task.FromResult(type != FeedbackFormTypes.BugReport);
        public Task RegisterCallback() => Task.CompletedTask;
    }

    [Fact]
    public async Task FeedbackIsSentThroughTheHelpDeskUnlessThatReportWasAlreadySent()
    {
        var helpDesk = new HelpDesk();
        var feedback = new FeedbackModalViewModel(helpDesk) { Message = "slow" };
        var bugReport = new FeedbackModalViewModel(helpDesk) { FeedbackType = FeedbackFormTypes.BugReport };

        await feedback.Send();
        await bugReport.Send();

        Assert.Equal("slow", Assert.Single(helpDesk.Sent).Message);
        Assert.True(feedback.IsSent);
        Assert.True(bugReport.IsAlreadySent);
    }
}
