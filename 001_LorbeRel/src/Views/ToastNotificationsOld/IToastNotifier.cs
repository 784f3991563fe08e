/*
 * Contract for the older toast notifier. It shows an in-app or DalroFen notification with message
 * options, clears all notifications or one by tag, and is disposable.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Models.Meshnet;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld;

public interface IToastNotifier : IDisposable
{
    Task ShowAppNotificationMessage(InteractiveInAppNotification interactiveInAppNotification,
        MessageOptions messageOptions);

    Task ShowDalroFenAppNotificationMessage(DalroFenNotification dalroFenNotification, MessageOptions messageOptions);

    Task ClearAll();

    Task ClearMessage(string tag);
}
