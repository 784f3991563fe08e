/*
 * Shows the recent connections as entries and reconnects to the one chosen. The list is rebuilt
 * from the recents manager on every activation and on each RecentsUpdated event.
 */
using System.Windows.Input;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Shared;

namespace LorbeRel.Application.ViewModels.Servers.Recents;

/// <summary>
/// The dashboard's recents tile: the recent connections, read again each time the tile opens; choosing one connects to it.
/// </summary>
public class LeapRecentsViewModel : Screen
{
    private readonly IRecentsManager _recentsManager;
    private readonly IEventFacade _eventFacade;

    public LeapRecentsViewModel(IRecentsManager recentsManager, IEventFacade eventFacade)
    {
        _recentsManager = recentsManager;
        _eventFacade = eventFacade;
        // The command parameter must be a RecentsEntry, because the cast would fail on anything
        // else.
        ConnectCommand = new RelayCommand(entry => Connect((RecentsEntry)entry!).SafeIgnore());
        // This subscription reloads the list on every update, even while the tile is not active.
        eventFacade.Subscribe<RecentsUpdated>((_, _) => Load());
    }

    public BindableCollection<RecentsEntry> Recents { get; } = new();

    public ICommand ConnectCommand { get; }

    /// <summary>Connects to what the recent connection connected to.</summary>
    public Task Connect(RecentsEntry entry) => _eventFacade.PublishAsync(new LegacyConnectionRequested(entry.Recent.UiConnectParameters));

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        await base.OnActivateAsync(cancellationToken);
        await Load();
    }

    /// <summary>
    /// Each load replaces all entries, so no stale or duplicate entries remain.
    /// </summary>
    private async Task Load()
    {
        Recents.Clear();
        Recents.AddRange((await _recentsManager.GetRecents()).Select(recent => new RecentsEntry(recent)));
    }
}
