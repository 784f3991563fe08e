/*
 * Declares raising events on a bus with no session id, with an explicit session Guid, or with one
 * chosen by EventSessionIdSource.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Events;
using LorbeRel.Core.Models.Notifications;

namespace LorbeRel.Core.Interfaces.Bus
{
    public interface IMessagingBus
    {
        Task RaiseEvent<T>(T @event) where T : Event;

        Task RaiseEvent<T>(T @event, Guid sessionId) where T : Event;

        Task RaiseEvent<T>(T @event, EventSessionIdSource eventSessionIdSource) where T : Event;
    }
}
