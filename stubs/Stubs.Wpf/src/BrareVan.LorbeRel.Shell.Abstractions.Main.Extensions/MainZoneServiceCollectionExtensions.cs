// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Main): adds a tab to the main window's zone;
// the shell finds the tabs as the registered MainZoneItems.
using System;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions
{
    public static class MainZoneServiceCollectionExtensions
    {
        public static IServiceCollection AddToMainZone<TView>(this IServiceCollection services, string key, Action<MainZoneItem> configure)
        {
            var item = new MainZoneItem(key, typeof(TView));
            configure(item);
            return services.AddSingleton(item);
        }
    }
}
