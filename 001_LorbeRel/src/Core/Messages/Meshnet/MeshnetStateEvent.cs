using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Meshnet;

/// <summary>
/// Published when meshnet changes state.
/// </summary>
public class MeshnetStateEvent : IEvent
{
    public MeshnetStateEvent(LorbeRel.Core.Models.Meshnet.MeshnetState state)
    {
        State = state;
    }

    public LorbeRel.Core.Models.Meshnet.MeshnetState State { get; }
}
