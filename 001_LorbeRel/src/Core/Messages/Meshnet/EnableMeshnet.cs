using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Meshnet;

/// <summary>
/// Asks for meshnet to be turned on.
/// </summary>
public class EnableMeshnet : IEvent
{
}
