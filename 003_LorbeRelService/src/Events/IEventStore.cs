/*
 * Saves events of any type derived from Event, asynchronously.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Models.Notifications;

namespace LorbeRel.Service.Events
{
    public interface IEventStore
    {
        Task Save<T>(T theEvent) where T : Event;
    }
}
