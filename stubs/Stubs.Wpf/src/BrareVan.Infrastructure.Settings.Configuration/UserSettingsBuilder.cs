// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings: the builder AddUserSettings returns).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.Infrastructure.Settings.Configuration;

public sealed class UserSettingsBuilder
{
    public UserSettingsBuilder(IServiceCollection services, SettingsKey key)
    {
        Services = services;
        Key = key;
    }

    public IServiceCollection Services { get; }

    public SettingsKey Key { get; }

    public UserSettingsStore? Store { get; set; }
}
