using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.Core.Messages.RecentsServers;

/// <summary>
/// The recently used connection targets changed; carries them as they are now.
/// </summary>
public class RecentsUpdated : IEvent
{
    public RecentsUpdated(Recent[] recents)
    {
        Recents = recents;
    }

    public Recent[] Recents { get; }
}
