using Caliburn.Micro;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;
using LorbeRel.Application.ViewModels.Meshnet.Models;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Core.Models.Meshnet;

namespace LorbeRel.Application.ViewModels.Meshnet;

/// <summary>
/// The meshnet window: the devices meshnet reaches, read each time it opens (an empty row when there are none), the
/// meshnet toggle kept in the app's settings and announced to the app, the invitation of another user's device, and the
/// file transfers (the history, its active item while the window is open).
/// </summary>
public class MeshnetMainWindowContainerViewModel : Conductor<IScreen>
{
    private readonly IExitNodesServers _devices;
    private readonly IAppSettingsManager _appSettingsManager;
    private readonly IEventFacade _eventFacade;
    private readonly IWindowManager _windowManager;
    private readonly Func<MeshnetInviteModalContainerViewModel> _inviteModal;
    private readonly FileSharingHistoryViewModel _history;

    public MeshnetMainWindowContainerViewModel(IExitNodesServers devices, IAppSettingsManager appSettingsManager, IEventFacade eventFacade,
        IWindowManager windowManager, Func<MeshnetInviteModalContainerViewModel> inviteModal, FileSharingHistoryViewModel history)
    {
        _devices = devices;
        _appSettingsManager = appSettingsManager;
        _eventFacade = eventFacade;
        _windowManager = windowManager;
        _inviteModal = inviteModal;
        _history = history;
    }

    public BindableCollection<MeshnetDeviceModel> Devices { get; } = new();

    public bool IsEnabled => _appSettingsManager.Get().IsMeshnetEnabled;

    public async Task SetEnabled(bool enabled)
    {
        _appSettingsManager.Save(settings => settings.IsMeshnetEnabled = enabled);
        NotifyOfPropertyChange(nameof(IsEnabled));
        await _eventFacade.PublishAsync(new MeshnetStateEvent(enabled ? MeshnetState.On : MeshnetState.Off));
    }

    public Task ToggleMeshnet() => SetEnabled(!IsEnabled);

    public Task InviteDevice() => _windowManager.ShowDialogAsync(_inviteModal());

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        var devices = (await _devices.Servers()).Select(device => new MeshnetDeviceModel { Name = device.ServerConnectRelatedInfo.Name }).ToList();
        Devices.Clear();
        Devices.AddRange(devices.Count > 0 ? devices : new[] { new MeshnetDeviceModel { IsEmpty = true } });
        await base.OnActivateAsync(cancellationToken);
        await ActivateItemAsync(_history, cancellationToken);
    }
}
