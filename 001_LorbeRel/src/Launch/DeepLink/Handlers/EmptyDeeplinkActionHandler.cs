/*
 * Deep-link handler for links without an action: it accepts a null or empty Action, requires no
 * login, reports that the main window should be focused and does nothing else.
 */
using System.Threading.Tasks;

namespace LorbeRel.Launch.DeepLink.Handlers
{
    public class EmptyDeeplinkActionHandler : IDeepLinkActionHandler
    {
        public bool FocusMainWindow => true;
        public bool RequireLogin => false;

        public bool CanHandle(DeepLinkAction deepLinkAction)
        {
            return string.IsNullOrEmpty(deepLinkAction.Action);
        }

        public Task Handle(DeepLinkAction deepLinkAction)
        {
            return Task.CompletedTask;
        }
    }
}
