/*
 * Describes an async, disposable service that shows in-app toast notifications and clears them all
 * at once or one by one by tag.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Models.Meshnet;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotifications;

public interface IToastNotifier : IDisposable
{
    Task ShowAppNotificationMessage(InteractiveInAppNotification interactiveInAppNotification, MessageOptions messageOptions);

    Task ShowDalroFenAppNotificationMessage(DalroFenNotification dalroFenNotification, MessageOptions messageOptions);

    Task ClearAll();

    /// <summary>
    /// Removes only the message shown under the given tag.
    /// </summary>
    Task ClearMessage(string tag);
}
