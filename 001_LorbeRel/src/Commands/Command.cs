/*
 * Base for commands, stamping each with local creation time and a settable Id.
 */
using System;

namespace LorbeRel.Commands
{
    public abstract class Command
    {
        public DateTime Timestamp { get; private set; }
        public Guid Id { get; set; }

        protected Command() => Timestamp = DateTime.Now;
    }
}
