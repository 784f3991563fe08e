// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings.Sqlite.Extensions): a store kept in a local file, and its migrations.
using System;
using System.Collections.Generic;
using System.Linq;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.Infrastructure.Settings.Sqlite.Extensions;

public static class SqliteSettingsExtensions
{
    public static UserSettingsBuilder UseSqlite(this UserSettingsBuilder builder, string databaseFile)
    {
        builder.Store = new UserSettingsStore(builder.Key, databaseFile);
        builder.Services.AddSingleton(builder.Store);
        return builder;
    }

    public static SettingsMigration AddMigration(this UserSettingsBuilder builder, Guid id)
    {
        var migration = new SettingsMigration(id);
        (builder.Store ?? throw new InvalidOperationException("UseSqlite comes before AddMigration.")).Migrations.Add(migration);
        return migration;
    }
}
