using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.UiStates;

namespace LorbeRel.Core.Messages.UiStates;

/// <summary>
/// The VPN connection's state changed.
/// </summary>
public class UiConnectionStateChanged : IEvent
{
    public UiConnectionStateChanged(UiConnectionState state)
    {
        State = state;
    }

    public UiConnectionState State { get; }
}
