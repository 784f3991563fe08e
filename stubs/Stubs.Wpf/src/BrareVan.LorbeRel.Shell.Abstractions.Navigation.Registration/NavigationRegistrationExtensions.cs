// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Navigation.Registration): a place the
// app can navigate to, shown by a view model created anew on each visit.
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Shell.Abstractions.Navigation.Registration
{
    public static class NavigationRegistrationExtensions
    {
        public static IServiceCollection AddTransientNavigationTarget<TViewModel>(this IServiceCollection services, string path)
            where TViewModel : class =>
            services.AddSingleton(new NavigationTarget(path)).AddTransient<TViewModel>();
    }
}
