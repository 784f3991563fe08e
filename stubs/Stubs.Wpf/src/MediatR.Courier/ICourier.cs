// Stands in for the unserved NuGet package MediatR.Courier (ICourier).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MediatR.Courier
{
    public interface ICourier
    {
        void SubscribeWeak<TNotification>(Func<TNotification, CancellationToken, Task> action);

        void UnSubscribe<TNotification>(Func<TNotification, CancellationToken, Task> action);
    }
}
