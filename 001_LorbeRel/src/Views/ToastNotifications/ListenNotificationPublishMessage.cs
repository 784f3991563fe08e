/*
 * On a toast interaction carrying a PublishMessage argument, resolves that argument as a type name
 * and builds an instance with its parameterless constructor. It then publishes that instance
 * through the event facade on the dispatcher at Send priority. Any failure to resolve, construct
 * or dispatch is logged, not thrown.
 */
using System;
using System.Windows.Threading;
using LorbeRel.Application.Core.Services.ToastNotifications.NotificationListeners;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Models.ToastNotifications.Notifications;
using static BrareVan.LorbeRel.Shell.Abstractions.Dispatchers.DispatcherPriorityExtensions;

namespace LorbeRel.Views.ToastNotifications
{
  public class ListenNotificationPublishMessage : ListenNotificationInteractedBase
  {
    private readonly IEventFacade _eventFacade;
    private readonly IDispatcher _dispatcher;
    private readonly ILog _log = LogProvider.GetCurrentClassLogger();

    public ListenNotificationPublishMessage(IEventFacade eventFacade, IDispatcher dispatcher)
    {
      _eventFacade = eventFacade;
      _dispatcher = dispatcher;
    }

    public override void OnInteraction(NotificationActionArgs args)
    {
      if (args.Arguments.ContainsKey("PublishMessage"))
      {
        object messageInstance;

        try
        {
          // Type.GetType returns null for names it cannot resolve, and CreateInstance then throws,
          // which lands in the catch below.
          messageInstance = Activator.CreateInstance(Type.GetType(args?.Arguments["PublishMessage"]));

          _dispatcher.Invoke(() =>
          {
            _eventFacade.PublishAsync(messageInstance);
          }, DispatcherPriority.Send);
        }
        catch(Exception e)
        {
          // The error includes the raw argument value, and the exception is not rethrown, so the
          // interaction ends quietly.
          _log.ErrorException($"ListenNotificationPublishMessage: Failed to create type from {args?.Arguments["PublishMessage"]}", e);
        }
      }
    }
  }
}
