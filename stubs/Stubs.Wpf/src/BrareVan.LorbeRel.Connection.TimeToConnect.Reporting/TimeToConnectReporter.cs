// Stands in for the maker's time-to-connect analytics (BrareVan.LorbeRel.Connection.TimeToConnect.Reporting): a plain
// consumer of the connection clicks that records and logs each one; it reports to no analytics service.
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.Extensions.Logging;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;

namespace BrareVan.LorbeRel.Connection.TimeToConnect.Reporting
{
    public class TimeToConnectReporter : INotificationHandler<UiConnectionClicked>
    {
        private readonly ILogger<TimeToConnectReporter> _logger;

        public TimeToConnectReporter(ILogger<TimeToConnectReporter> logger)
        {
            _logger = logger;
        }

        /// <summary>The origins of the clicks recorded.</summary>
        public ConcurrentQueue<string> Clicks { get; } = new ConcurrentQueue<string>();

        public Task Handle(UiConnectionClicked notification, CancellationToken cancellationToken)
        {
            Clicks.Enqueue(notification.Origin);
            _logger.LogInformation("Connection clicked: {Origin}", notification.Origin);
            return Task.CompletedTask;
        }
    }
}
