// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings.Sqlite.Migrations.IMigrationKeyMapper).
using System.Collections.Generic;

namespace BrareVan.Infrastructure.Settings.Sqlite.Migrations
{
    /// <summary>
    /// Maps the flat keys of a legacy settings source to the keys of the new store.
    /// </summary>
    public interface IMigrationKeyMapper
    {
        IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all);
    }
}
