using BrareVan.LorbeRel.Security.Contracts.Models.Authentication;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.MFA;
using LorbeRel.Core.Messages.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Account;

/// <summary>
/// The account page's multi-factor authentication entry; its status picks the button shown. The set-up finishes in
/// the browser, whose deep link publishes MFAFinished: the entry then shows it enabled. The older MFA link handler, which
/// takes the mfa_* links first, tells it by the action it opens the settings with ("mfa_finished").
/// </summary>
public class MfaViewModel : Screen
{
    private MultiFactorAuthenticationStatus _status;

    public MfaViewModel(IEventFacade eventFacade)
    {
        eventFacade.Subscribe<MFAFinished>((_, _) =>
        {
            Status = MultiFactorAuthenticationStatus.Enabled;
            return Task.CompletedTask;
        });
        eventFacade.Subscribe<OpenSettings>((message, _) =>
        {
            Status = message.Action == "mfa_finished" ? MultiFactorAuthenticationStatus.Enabled : Status;
            return Task.CompletedTask;
        });
    }

    public MultiFactorAuthenticationStatus Status
    {
        get => _status;
        set => Set(ref _status, value);
    }
}
