// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Extensions): the shell's navigation, deep link dispatch, layout zones,
// process launcher and the views after sign-in.
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions;
using BrareVan.LorbeRel.Shell.Abstractions;
using BrareVan.LorbeRel.Shell.Abstractions.Startup;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace BrareVan.LorbeRel.Shell.Extensions
{
    public static class ShellServiceCollectionExtensions
    {
        public static IServiceCollection AddShell(this IServiceCollection services)
        {
            services.TryAddSingleton<INavigator, Navigator>();
            services.TryAddSingleton<INavigationService, NavigationService>();
            services.TryAddSingleton<IDeepLinkProcessor, DeepLinkProcessor>();
            services.TryAddSingleton<ILayoutManager, LayoutManager>();
            services.TryAddSingleton<IMelranexProcessLauncher, MelranexProcessLauncher>();
            services.TryAddSingleton<IStartupViewProcessor, StartupViewProcessor>();
            return services;
        }
    }
}
