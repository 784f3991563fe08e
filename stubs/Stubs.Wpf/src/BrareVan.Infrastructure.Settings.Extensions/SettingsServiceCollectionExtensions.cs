// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings.Extensions): user settings stores and options bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using BrareVan.Infrastructure.Settings.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace BrareVan.Infrastructure.Settings.Extensions;

public static class SettingsServiceCollectionExtensions
{
    public static UserSettingsBuilder AddUserSettings(this IServiceCollection services, SettingsKey key) => new(services, key);

    /// <summary>
    /// Binds <typeparamref name="T"/> to a section of the app's configuration, or to all of it when no section is named.
    /// </summary>
    public static IServiceCollection BindOptions<T>(this IServiceCollection services, string section = null)
        where T : class
    {
        services.AddOptions<T>();
        services.AddSingleton<IConfigureOptions<T>>(provider => new ConfigureOptions<T>(options =>
        {
            var configuration = provider.GetRequiredService<IConfiguration>();
            (section is null ? configuration : configuration.GetSection(section)).Bind(options);
        }));
        return services;
    }

    /// <summary>
    /// Binds <typeparamref name="T"/> to a section of the user settings store named <paramref name="key"/>, read again
    /// after each write to the store.
    /// </summary>
    public static IServiceCollection AddUserSettingsOptions<T>(this IServiceCollection services, SettingsKey key, string section)
        where T : class
    {
        services.AddOptions<T>();
        services.AddSingleton<IConfigureOptions<T>>(provider => new ConfigureOptions<T>(options =>
        {
            var store = provider.GetServices<UserSettingsStore>().Last(s => s.Key == key);
            new ConfigurationBuilder().AddInMemoryCollection(store.Read()!).Build().GetSection(section).Bind(options);
        }));
        services.AddSingleton<IOptionsChangeTokenSource<T>>(provider =>
            new StoreChangeTokenSource<T>(provider.GetServices<UserSettingsStore>().Last(s => s.Key == key)));
        return services;
    }
}

internal sealed class StoreChangeTokenSource<T> : IOptionsChangeTokenSource<T>
{
    private readonly UserSettingsStore _store;

    public StoreChangeTokenSource(UserSettingsStore store) => _store = store;

    public string Name => Options.DefaultName;

    public Microsoft.Extensions.Primitives.IChangeToken GetChangeToken() => _store.GetChangeToken();
}
