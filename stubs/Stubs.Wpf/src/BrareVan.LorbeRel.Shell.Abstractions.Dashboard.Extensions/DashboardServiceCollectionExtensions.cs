// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Dashboard): adds a tile to the dashboard;
// the dashboard finds its tiles as the registered DashboardItems.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions
{
    public sealed class DashboardItem
    {
        public DashboardItem(string key, Type viewType, Type viewModelType)
        {
            Key = key;
            ViewType = viewType;
            ViewModelType = viewModelType;
        }

        public string Key { get; }

        public Type ViewType { get; }

        public Type ViewModelType { get; }
    }

    public static class DashboardServiceCollectionExtensions
    {
        public static IServiceCollection AddToDashboard<TView, TViewModel>(this IServiceCollection services, string key)
        {
            return services.AddSingleton(new DashboardItem(key, typeof(TView), typeof(TViewModel)));
        }
    }
}
