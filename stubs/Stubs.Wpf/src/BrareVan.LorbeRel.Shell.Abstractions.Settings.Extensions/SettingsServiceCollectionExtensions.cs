// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Settings.Extensions): registers the
// settings groups and items; an item belongs to the group registered last before it. Views and view models are
// registered as transients, so the settings tab can create them.
using System;
using System.Linq;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Shell.Abstractions.Settings.Extensions
{
    public static class SettingsServiceCollectionExtensions
    {
        public static IServiceCollection AddSettingsGroup(this IServiceCollection services, string key, Action<SettingsGroupRegistration> configure)
        {
            var group = new SettingsGroupRegistration(key);
            configure?.Invoke(group);
            return services.AddSingleton(group);
        }

        public static IServiceCollection AddSettingsItem<TView, TViewModel>(this IServiceCollection services, string key) =>
            services.AddSettingsItem<TView>(key, registration => registration.WithViewModel<TViewModel>());

        public static IServiceCollection AddSettingsItem<TView>(this IServiceCollection services, string key, Action<SettingsItemRegistration> configure = null)
        {
            var item = new SettingsItemRegistration(key, typeof(TView));
            configure?.Invoke(item);
            var group = services.LastOrDefault(d => !d.IsKeyedService && d.ImplementationInstance is SettingsGroupRegistration);
            (group?.ImplementationInstance as SettingsGroupRegistration)?.Items.Add(item);
            services.AddSingleton(item).AddTransient(item.ViewType);
            foreach (var viewModel in new[] { item.ViewModelType }.Concat(item.InnerViews.Select(i => i.ViewModelType)).Where(t => t != null))
            {
                services.AddTransient(viewModel);
            }
            foreach (var inner in item.InnerViews)
            {
                services.AddTransient(inner.ViewType);
            }
            return services;
        }
    }
}
