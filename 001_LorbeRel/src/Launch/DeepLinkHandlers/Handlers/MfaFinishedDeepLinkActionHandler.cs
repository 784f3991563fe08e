/*
 * Handles MFA deep links. It logs the action, publishes MFAFinished only for the exact action
 * "mfa_finished", then asks the user data synchronizer to authenticate the user. If authentication
 * fails, processing stops. Otherwise it awaits an MfaStatusUpdated publish and then, through the
 * dispatcher, opens the account settings tab with the deep link's action as a query value. Because
 * of this order, MFAFinished goes out even when authentication fails, while the status update and
 * the navigation only follow a successful authentication. The cancellation token is not used.
 */
using Microsoft.Extensions.Logging;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Security.Contracts.UserSession;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;
using LorbeRel.Core.Messages.MFA;
using LorbeRel.Core.Models.Notifications.Login;
using System.Threading;
using System.Threading.Tasks;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers
{
    // The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
    using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
    using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;
    public class MfaFinishedDeepLinkActionHandler : IDeepLinkHandler
    {
        public MfaFinishedDeepLinkActionHandler(
            IUserDataSynchronizer userDataSynchronizer,
            IEventFacade eventFacade,
            INavigator navigator,
            IDispatcher dispatcher,
            ILogger<MfaFinishedDeepLinkActionHandler> logger)
        {
            _userDataSynchronizer = userDataSynchronizer;
            _eventFacade = eventFacade;
            _navigator = navigator;
            _dispatcher = dispatcher;
            _logger = logger;
        }

        public async Task Process(DeepLink deepLinkAction, CancellationToken ct)
        {
            _logger.LogInformation("MFA DeepLink action received: {Action}", deepLinkAction.Action);

            // Runs before authentication, so listeners receive MFAFinished whether or not
            // TryAuthenticate later succeeds.
            TriggerMfaFinishedEvent(deepLinkAction);

            // A false result ends processing: no status update is published and no navigation
            // happens.
            if (!await TryAuthenticateUser())
            {
                return;
            }

            await ExecuteMfaStatusChangeFlow(deepLinkAction);
        }

        private void TriggerMfaFinishedEvent(DeepLink deepLinkAction)
        {
            // The comparison is exact and case-sensitive; any other action skips the event but
            // still goes through authentication and navigation.
            if (deepLinkAction.Action == "mfa_finished")
            {
                _eventFacade.PublishAndForget(new MFAFinished());
            }
        }

        private async Task<bool> TryAuthenticateUser()
        {
            // Returns the synchronizer's result unchanged, after logging it.
            var isUserAuthenticated = await _userDataSynchronizer.TryAuthenticate();
            _logger.LogInformation("User authenticated: {IsUserAuthenticated}", isUserAuthenticated);

            return isUserAuthenticated;
        }

        private async Task ExecuteMfaStatusChangeFlow(DeepLink deepLinkAction)
        {
            // Awaited before navigating, so the status update publish has completed before the
            // settings tab is opened.
            await _eventFacade.PublishAsync(new MfaStatusUpdated());

            // The navigation runs through the dispatcher's InvokeAsync and is awaited, so Process
            // ends only after it has run.
            await _dispatcher.InvokeAsync(()
                => _navigator.NavigateToSettingsTab((NavigationUri)(accountManagementUri + deepLinkAction.Action)));
        }

        /// <summary>
        /// The action is appended as it is: action mfa_finished yields
        /// "account?action=mfa_finished", which is then cast to NavigationUri.
        /// </summary>
        private const string accountManagementUri = "account?action=";

        private readonly IUserDataSynchronizer _userDataSynchronizer;
        private readonly IEventFacade _eventFacade;
        private readonly INavigator _navigator;
        private readonly IDispatcher _dispatcher;
        private readonly ILogger<MfaFinishedDeepLinkActionHandler> _logger;
    }
}
