// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings.Configuration.SettingsKey): the name of one user settings store.
namespace BrareVan.Infrastructure.Settings.Configuration;

public readonly record struct SettingsKey(string Value)
{
    public static explicit operator SettingsKey(string value) => new(value);

    public override string ToString() => Value;
}
