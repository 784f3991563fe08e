using Caliburn.Micro;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.ServiceProxy.HelpDesk;

namespace LorbeRel.Application.Core.ViewModels.UserFeedback.Form.Modal;

/// <summary>
/// The feedback / bug report form: sends what the user wrote through the service's help desk, unless the help
/// desk says a report of this type was already sent.
/// </summary>
public class FeedbackModalViewModel : Screen
{
    private readonly IHelpDeskProxy _helpDesk;

    public FeedbackModalViewModel(IHelpDeskProxy helpDesk)
    {
        _helpDesk = helpDesk;
    }

    public FeedbackFormTypes FeedbackType { get; set; } = FeedbackFormTypes.Feedback;

    public string Email { get; set; }

    public string Subject { get; set; }

    public string Message { get; set; }

    public bool IsSent { get; private set; }

    public bool IsAlreadySent { get; private set; }

    public async Task Send()
    {
        if (!await _helpDesk.CanSendFeedback(FeedbackType))
        {
            IsAlreadySent = true;
            NotifyOfPropertyChange(nameof(IsAlreadySent));
            return;
        }

        await _helpDesk.SendFeedback(new FeedbackArgs
        {
            Email = Email,
            Subject = Subject,
            Message = Message,
            FeedbackType = FeedbackType
        });
        IsSent = true;
        NotifyOfPropertyChange(nameof(IsSent));
    }
}
