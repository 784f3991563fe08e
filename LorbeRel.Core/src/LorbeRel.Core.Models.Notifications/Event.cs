/*
 * Base for the notification events: a settable session id and a UTC creation time.
 */
using System;

namespace LorbeRel.Core.Models.Notifications
{
    public abstract class Event
    {
        public Guid SessionId { get; set; }

        public DateTime CreatedAt { get; private set; } = DateTime.UtcNow;
    }
}
