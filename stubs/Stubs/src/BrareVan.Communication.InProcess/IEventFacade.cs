// Stands in for the maker's in-process event bus facade (BrareVan.Communication.InProcess.IEventFacade).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.Communication.InProcess
{
    public interface IEventFacade
    {
        Task Publish<T>(T message, CancellationToken token = default);

        Task PublishAsync<T>(T @event, CancellationToken token = default);

        void PublishAndForget<T>(T @event);

        Task PublishOnUIThreadAsync<T>(T @event, CancellationToken token = default);

        Task PublishAfter<T, C>(Func<T, bool> condition, C continuation);

        void Subscribe<T>(Func<T, CancellationToken, Task> handler);

        void Unsubscribe<T>(Func<T, CancellationToken, Task> handler);
    }
}
