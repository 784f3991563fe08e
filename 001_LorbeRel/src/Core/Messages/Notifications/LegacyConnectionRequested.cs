using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Notifications;

/// <summary>
/// Asks the connection flow to connect.
/// </summary>
public class LegacyConnectionRequested : IEvent
{
    public LegacyConnectionRequested(LorbeRel.Core.Models.UiStates.UiConnectParameters parameters)
    {
        Parameters = parameters;
    }

    public LorbeRel.Core.Models.UiStates.UiConnectParameters Parameters { get; }
}
