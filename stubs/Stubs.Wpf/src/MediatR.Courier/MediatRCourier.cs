// Stands in for the unserved NuGet package MediatR.Courier (MediatRCourier): a MediatR notification handler that
// hands every published notification to the delegates subscribed for its type. A weak subscription lives as long
// as the delegate's target (the subscriber); a static delegate lives until it is unsubscribed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace MediatR.Courier
{
    public class MediatRCourier : ICourier, INotificationHandler<INotification>
    {
        private readonly List<(WeakReference Target, MethodInfo Method, Type NotificationType)> _subscriptions = new();
        private readonly object _lock = new();

        public void SubscribeWeak<TNotification>(Func<TNotification, CancellationToken, Task> action)
        {
            lock (_lock)
            {
                _subscriptions.Add((action.Target == null ? null : new WeakReference(action.Target), action.Method, typeof(TNotification)));
            }
        }

        public void UnSubscribe<TNotification>(Func<TNotification, CancellationToken, Task> action)
        {
            lock (_lock)
            {
                _subscriptions.RemoveAll(s => s.Method == action.Method && (s.Target == null ? action.Target == null : s.Target.Target == action.Target));
            }
        }

        public Task Handle(INotification notification, CancellationToken cancellationToken)
        {
            var calls = new List<Task>();
            lock (_lock)
            {
                _subscriptions.RemoveAll(s => s.Target != null && !s.Target.IsAlive);
                foreach (var (target, method, type) in _subscriptions.Where(s => s.NotificationType.IsInstanceOfType(notification)).ToArray())
                {
                    var instance = target?.Target;
                    if (target == null || instance != null)
                    {
                        calls.Add((Task)method.Invoke(instance, new object[] { notification, cancellationToken }));
                    }
                }
            }

            return Task.WhenAll(calls);
        }
    }
}
