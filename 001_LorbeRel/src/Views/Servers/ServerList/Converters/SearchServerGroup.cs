/*
 * Record naming a search result group by translation key, sort order and automation id.
 */
using LorbeRel.Resources;

namespace LorbeRel.Views.Servers.ServerList.Converters;

internal record SearchServerGroup(TranslationKeys NameTranslationKey, int Order, string AutomationId)
{
    /// <summary>
    /// Returns an empty string in place of the record's default text listing its members.
    /// </summary>
    public override string ToString()
    {
        return string.Empty;
    }
}
