using System;

namespace LorbeRel.Core.Models.Notifications
{
    /// <summary>
    /// A notification raised on the messaging bus.
    /// </summary>
    public abstract class Event
    {
        public Guid SessionId { get; set; }
    }
}
