// Stands in for the unserved NuGet package MediatR.Courier (MediatRCourier): a MediatR notification
// handler that hands every published notification to the delegates subscribed for its type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MediatR.Courier
{
    public class MediatRCourier : ICourier, INotificationHandler<INotification>
    {
        private readonly List<WeakReference<Delegate>> _weak = new();
        private readonly object _lock = new();

        public void SubscribeWeak<TNotification>(Func<TNotification, CancellationToken, Task> action)
        {
            lock (_lock)
            {
                _weak.Add(new WeakReference<Delegate>(action));
            }
        }

        public void UnSubscribe<TNotification>(Func<TNotification, CancellationToken, Task> action)
        {
            lock (_lock)
            {
                _weak.RemoveAll(r => !r.TryGetTarget(out var d) || d.Equals(action));
            }
        }

        public Task Handle(INotification notification, CancellationToken cancellationToken)
        {
            Delegate[] handlers;
            lock (_lock)
            {
                _weak.RemoveAll(r => !r.TryGetTarget(out _));
                handlers = _weak.Select(r => r.TryGetTarget(out var d) ? d : null)
                    .Where(d => d != null && d.GetType().GetGenericArguments()[0].IsInstanceOfType(notification))
                    .ToArray();
            }

            return Task.WhenAll(handlers.Select(d => (Task)d.DynamicInvoke(notification, cancellationToken)));
        }
    }
}
