/*
 * Declares getting an event session Guid for the chosen source, current or new.
 */
using System;

namespace LorbeRel.Core.Interfaces.Events
{
    public interface IEventSessionIdProvider
    {
        Guid GetEventSessionId(EventSessionIdSource source);
    }
}
