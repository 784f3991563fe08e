// Stands in for the maker's in-process event bus (BrareVan.Communication.InProcess): publishes a notification to its
// handlers one after another, then to the delegates subscribed through the courier.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using MediatR.Courier;

namespace BrareVan.Communication.InProcess
{
    public class CourierNotificationPublisher : INotificationPublisher
    {
        private readonly MediatRCourier _courier;

        public CourierNotificationPublisher(MediatRCourier courier)
        {
            _courier = courier;
        }

        public async Task Publish(IEnumerable<NotificationHandlerExecutor> handlerExecutors, INotification notification, CancellationToken cancellationToken)
        {
            foreach (var handler in handlerExecutors)
            {
                await handler.HandlerCallback(notification, cancellationToken).ConfigureAwait(false);
            }

            await _courier.Handle(notification, cancellationToken).ConfigureAwait(false);
        }
    }
}
