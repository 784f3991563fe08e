/*
 * Handles the deep links that finish or set up multi-factor authentication in the browser. Handle
 * publishes MFAFinished for mfa_finished only, then tries to authenticate the user. Only if that
 * succeeds does it announce the MFA status change and open the MFA settings page, passing the
 * action name along.
 */
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Security.Contracts.UserSession;
using LorbeRel.Core.Models.Notifications.Login;
using LorbeRel.Core.Messages.MFA;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Models.Settings;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class MfaFinishedDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly IUserDataSynchronizer _userDataSynchronizer;
    private readonly IEventFacade _eventFacade;
    private readonly ILogger<MfaFinishedDeepLinkActionHandler> _logger;

    public bool FocusMainWindow => true;

    public bool RequireLogin => false;

    public MfaFinishedDeepLinkActionHandler(
        IUserDataSynchronizer userDataSynchronizer,
        IEventFacade eventFacade,
        ILogger<MfaFinishedDeepLinkActionHandler> logger)
    {
        _userDataSynchronizer = userDataSynchronizer;
        _eventFacade = eventFacade;
        _logger = logger;
    }

    /// <summary>
    /// CanHandle matches these exact strings through Contains with default string equality, so
    /// matching is case-sensitive.
    /// </summary>
    private static readonly string[] _actions = {
        "mfa_finished",
        "mfa_setup",
        "mfa_setup_web"
    };

    public bool CanHandle(DeepLinkAction deepLinkAction) => _actions.Contains(deepLinkAction.Action);

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        _logger.LogInformation("MFA DeepLink action received: {Action}", deepLinkAction.Action);
        // This is published before authentication is attempted, so it goes out even when
        // TryAuthenticateUser returns false.
        TriggerMfaFinishedEvent(deepLinkAction);

        if (!await TryAuthenticateUser())
        {
            return;
        }

        await ExecuteMfaStatusChangeFlow(deepLinkAction);
    }

    private void TriggerMfaFinishedEvent(DeepLinkAction deepLinkAction)
    {
        if (deepLinkAction.Action == "mfa_finished")
        {
            _eventFacade.PublishAndForget(new MFAFinished());
        }
    }

    private async Task<bool> TryAuthenticateUser()
    {
        // The result is logged because a false result makes Handle return without publishing any
        // further event or reporting an error.
        var isUserAuthenticated = await _userDataSynchronizer.TryAuthenticate(true);
        _logger.LogInformation("User authenticated: {IsUserAuthenticated}", isUserAuthenticated);
        return isUserAuthenticated;
    }

    private async Task ExecuteMfaStatusChangeFlow(DeepLinkAction deepLinkAction)
    {
        // The calls are awaited in order, so the status update is published before the settings
        // page is opened.
        await _eventFacade.PublishAsync(new MfaStatusUpdated());
        await _eventFacade.PublishAsync(new OpenSettings(SettingType.Mfa, deepLinkAction.Action));
    }
}
