using System.Windows.Controls;
using BrareVan.Communication.InProcess;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.InAppNotifications;
using LorbeRel.Core.Messages.Header;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.Notifications;

/// <summary>
/// The notifications tab: the app's in-app notifications, newest first, read again each time it opens. A request to
/// open the notifications shows this tab.
/// </summary>
public class NotificationPanelViewModel : Screen, IMainScreenTab, IUiEventHandler<OpenInAppNotificationPopup>
{
    private readonly IInAppNotificationService _notificationService;

    public NotificationPanelViewModel(IInAppNotificationService notificationService)
    {
        _notificationService = notificationService;
    }

    public bool Available => true;

    public Dock Docking => Dock.Bottom;

    public BindableCollection<InAppNotificationData> NotificationsList { get; } = new();

    public Task Handle(OpenInAppNotificationPopup notification, CancellationToken cancellationToken) =>
        Parent is IConductor mainScreen ? mainScreen.ActivateItemAsync(this, cancellationToken) : Task.CompletedTask;

    protected override Task OnActivateAsync(CancellationToken cancellationToken)
    {
        NotificationsList.Clear();
        NotificationsList.AddRange(_notificationService.GetNotifications().OrderByDescending(n => n.Created));
        return base.OnActivateAsync(cancellationToken);
    }
}
