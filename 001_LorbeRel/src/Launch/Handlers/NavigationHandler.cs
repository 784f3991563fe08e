/*
 * Turns any deep link the navigation service recognizes into an in-app navigation tagged as coming
 * from an application link. The link URI is converted to a NavigationUri both for the check and
 * for the navigation, and the main window is focused with login required.
 */
using System.Threading.Tasks;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using LorbeRel.Launch.DeepLink;

namespace LorbeRel.Launch.Handlers
{
    public class NavigationHandler : IDeepLinkActionHandler
    {
        private readonly INavigationService _navigationService;
        public bool FocusMainWindow => true;
        public bool RequireLogin => true;

        public NavigationHandler(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Whether this handler applies is decided entirely by the navigation service.
        /// </summary>
        public bool CanHandle(DeepLinkAction deepLinkAction)
            => _navigationService.CanNavigate(NavigationUri.FromUri(deepLinkAction.DeepLinkUri));

        public Task Handle(DeepLinkAction deepLinkAction)
             => _navigationService.NavigateTo(NavigationUri.FromUri(deepLinkAction.DeepLinkUri), NavigationSource.ApplicationLink);
    }
}
