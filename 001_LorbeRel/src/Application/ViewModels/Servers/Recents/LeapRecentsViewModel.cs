using Caliburn.Micro;
using LorbeRel.Core.Interfaces.RecentsServers;

namespace LorbeRel.Application.ViewModels.Servers.Recents;

/// <summary>
/// The dashboard's recents tile: the recent connections, read again each time the tile opens.
/// </summary>
public class LeapRecentsViewModel : Screen
{
    private readonly IRecentsManager _recentsManager;

    public LeapRecentsViewModel(IRecentsManager recentsManager)
    {
        _recentsManager = recentsManager;
    }

    public BindableCollection<RecentsEntry> Recents { get; } = new();

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        await base.OnActivateAsync(cancellationToken);
        Recents.Clear();
        Recents.AddRange((await _recentsManager.GetRecents()).Select(recent => new RecentsEntry(recent)));
    }
}
