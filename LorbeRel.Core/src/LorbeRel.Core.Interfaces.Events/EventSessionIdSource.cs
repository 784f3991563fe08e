/*
 * Chooses whether an event uses the current session id or a new one.
 */
namespace LorbeRel.Core.Interfaces.Events
{
    public enum EventSessionIdSource
    {
        Current,
        New
    }
}
