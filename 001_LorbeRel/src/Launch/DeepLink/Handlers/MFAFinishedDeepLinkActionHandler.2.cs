/*
 * Handles deep links whose action is one of five MFA strings. For the three "finished" actions it
 * first raises an MFAFinishedMessagingBusEvent on the messaging bus. For every accepted action it
 * then tries to authenticate through UserDataSynchronizer. Only when that succeeds does it publish
 * a UI-thread message: OpenSettings for multi-factor (mfa_finished and both setup actions), the
 * security score tab (mfa_finishedscore) or the wizard MFA page (mfa_finishedwiz). RequireLogin is
 * false, and the handler makes its own authentication attempt instead.
 */
using LorbeRel.Application.Core.Services.UserSession;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Messages.SecurityScore;
using LorbeRel.Core.Models.Notifications.Settings;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Logging;
using LorbeRel.Logging.Abstractions;
using System.Linq;
using System.Threading.Tasks;
using LorbeRel.Core.Models.NotificationCenter.Contracts;

namespace LorbeRel.Launch.DeepLink.Handlers
{
    public class MFAFinishedDeepLinkActionHandler : IDeepLinkActionHandler
    {
        private readonly UserDataSynchronizer _userDataSynchronizer;
        private readonly IEventFacade _eventFacade;
        private readonly IMessagingBus _messagingBus;
        /// <summary>
        /// CanHandle accepts exactly these values. Each one has a case in the second switch of
        /// Handle, so an action added here without a matching case would authenticate but publish
        /// nothing.
        /// </summary>
        private readonly string[] _actions = {"mfa_finished", "mfa_setup", "mfa_setup_web", "mfa_finishedscore", "mfa_finishedwiz"};
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public MFAFinishedDeepLinkActionHandler(UserDataSynchronizer userDataSynchronizer, IEventFacade eventFacade, IMessagingBus messagingBus)
        {
            _userDataSynchronizer = userDataSynchronizer;
            _eventFacade = eventFacade;
            _messagingBus = messagingBus;
        }

        public bool FocusMainWindow => true;

        public bool RequireLogin => false;

        public bool CanHandle(DeepLinkAction deepLinkAction)
        {
            return _actions.Contains(deepLinkAction.Action);
        }

        public async Task Handle(DeepLinkAction deepLinkAction)
        {
            // The bus event is raised before authentication, so listeners get it even when
            // authentication below fails. The two setup actions raise nothing here.
            switch (deepLinkAction.Action)
            {
                case "mfa_finished":
                case "mfa_finishedscore":
                case "mfa_finishedwiz":
                    var mfaFinishedBusMessage = new MFAFinishedMessagingBusEvent();
                    _messagingBus.RaiseEvent(mfaFinishedBusMessage);
                    break;
            }
            _log.Info("Received user MFA deeplink");
            // A false result ends handling with no navigation, although the bus event may already
            // have been raised.
            var authenticated = await _userDataSynchronizer.TryAuthenticate(true);
            _log.Info($"User authenticated: {authenticated}");
            if (!authenticated)
            {
                return;
            }

            switch (deepLinkAction.Action)
            {
                case "mfa_finished":
                case "mfa_setup":
                case "mfa_setup_web":
                    await _eventFacade.PublishOnUIThreadAsync(
                        new OpenSettings(SettingType.MultiFactor, deepLinkAction.Action));
                    break;
                case "mfa_finishedscore":
                    await _eventFacade.PublishOnUIThreadAsync(new DisplaySecurityScoreTabMessage());
                    break;
                case "mfa_finishedwiz":
                    await _eventFacade.PublishOnUIThreadAsync(new NavigateToWizardMFAPageMessage());
                    break;
            }


        }
    }
}
