using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.UserFeedback.Form.Modal;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Models.HelpDesk;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The diagnostics settings item: it opens the feedback form or the bug report form, each sent through the help desk.
/// </summary>
public class DiagnosticsViewModel : Screen
{
    private readonly IAppWindowManager _windowManager;
    private readonly Func<FeedbackModalViewModel> _feedbackForm;

    public DiagnosticsViewModel(IAppWindowManager windowManager, Func<FeedbackModalViewModel> feedbackForm)
    {
        _windowManager = windowManager;
        _feedbackForm = feedbackForm;
    }

    public Task SendFeedback() => Open(FeedbackFormTypes.Feedback);

    public Task ReportBug() => Open(FeedbackFormTypes.BugReport);

    private Task Open(FeedbackFormTypes type)
    {
        var form = _feedbackForm();
        form.FeedbackType = type;
        return _windowManager.ShowDialogAsync(form);
    }
}
