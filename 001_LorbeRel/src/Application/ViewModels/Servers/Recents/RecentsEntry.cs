using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.Application.ViewModels.Servers.Recents;

/// <summary>
/// A recent connection of the recents list.
/// </summary>
public class RecentsEntry
{
    public RecentsEntry(Recent recent)
    {
        Recent = recent;
    }

    public Recent Recent { get; }

    public string Name => Recent.Name;

    public RecentType Type => Recent.Type;
}
