/*
 * Declares publishing an Event subtype to the message center, with or without an explicit session
 * Guid.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Models.Notifications;

namespace LorbeRel.Core.Interfaces.MessageQueue
{
    public interface IMessageCenter
    {
        Task PublishToMessageCenter<TEventBase>(TEventBase eventItem) where TEventBase : Event;

        Task PublishToMessageCenter<TEventBase>(TEventBase eventItem, Guid sessionId) where TEventBase : Event;
    }
}
