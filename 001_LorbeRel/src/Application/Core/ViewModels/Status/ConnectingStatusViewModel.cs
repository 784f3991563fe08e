using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Analytics;

namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The status card while connecting: its button cancels the connection attempt.
/// </summary>
public class ConnectingStatusViewModel : Screen
{
    private readonly IEventFacade _eventFacade;

    public ConnectingStatusViewModel(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public void Cancel()
    {
        _eventFacade.PublishAndForget(new LegacyDisconnectRequested(new DisconnectAnalyticsData { Origin = DisconnectOrigin.AppOnConnecting }));
    }
}
