using System.Threading.Tasks;
using LorbeRel.Core.Models.Notifications;

namespace LorbeRel.Core.Interfaces.Bus
{
    public interface IMessagingBus
    {
        Task RaiseEvent<T>(T @event) where T : Event;
    }
}
