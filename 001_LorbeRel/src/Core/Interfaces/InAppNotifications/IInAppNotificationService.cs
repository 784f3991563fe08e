/*
 * Lists the stored in-app notifications and removes one by its message id.
 */
using LorbeRel.Core.Models.InAppNotifications;

namespace LorbeRel.Core.Interfaces.InAppNotifications;

public interface IInAppNotificationService
{
    IEnumerable<InAppNotificationData> GetNotifications();

    void Remove(string messageId);
}
