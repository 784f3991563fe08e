// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings.Sqlite.Ipc.Extensions): a store shared with the service
// over IPC in the original; here the app keeps it in a file beside the path it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Sqlite.Extensions;

namespace BrareVan.Infrastructure.Settings.Sqlite.Ipc.Extensions;

public static class SqliteIpcSettingsExtensions
{
    public static UserSettingsBuilder UseSqliteWithIpc(this UserSettingsBuilder builder, string databaseFile) => builder.UseSqlite(databaseFile);
}
