/*
 * Display states of an in-app notification; a State left unset is ToShow.
 */
namespace LorbeRel.Core.Models.InAppNotifications;

public enum InAppNotificationState
{
    ToShow,
    Shown
}
