using LorbeRel.Core.Interfaces.InAppNotifications;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Notifications.Other;
using MediatR;

namespace LorbeRel.Application.Services.InAppNotifications;

/// <summary>
/// Keeps the in-app notifications the app was asked to preview (file-transfer ones included), one per message
/// id, so the notifications tab and the start-up preview can list them, until the user closes one.
/// </summary>
public class InAppNotificationService : IInAppNotificationService,
    INotificationHandler<InAppNotificationPreviewRequestedMessage>,
    INotificationHandler<DalroFenInAppNotificationPreviewRequestedMessage>
{
    private readonly object _lock = new();
    private readonly Dictionary<string, InAppNotificationData> _notifications = new();

    public IEnumerable<InAppNotificationData> GetNotifications()
    {
        lock (_lock)
        {
            return _notifications.Values.ToList();
        }
    }

    public void Remove(string messageId)
    {
        lock (_lock)
        {
            _notifications.Remove(messageId ?? string.Empty);
        }
    }

    public Task Handle(InAppNotificationPreviewRequestedMessage message, CancellationToken cancellationToken) =>
        Keep(message.NotificationData);

    public Task Handle(DalroFenInAppNotificationPreviewRequestedMessage message, CancellationToken cancellationToken) =>
        Keep(message.Notification);

    private Task Keep(InAppNotificationData notification)
    {
        lock (_lock)
        {
            _notifications[notification.MessageId ?? string.Empty] = notification;
        }

        return Task.CompletedTask;
    }
}
