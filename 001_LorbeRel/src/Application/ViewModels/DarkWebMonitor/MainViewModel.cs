using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Core.Models.DarkWebMonitor;

namespace LorbeRel.Application.ViewModels.DarkWebMonitor;

/// <summary>
/// The dark web monitor page.
/// </summary>
public class MainViewModel : LeaksPageViewModel<DarkWebMonitorBreach>
{
    /// <summary>
    /// Each found leak becomes a breach whose description is the leak itself.
    /// </summary>
    public MainViewModel(IDarkWebMonitor monitor)
        : base(monitor, leak => new DarkWebMonitorBreach { Description = leak })
    {
    }

    /// <summary>
    /// An alias of Found, for binding.
    /// </summary>
    public BindableCollection<DarkWebMonitorBreach> Leaks => Found;
}
