namespace LorbeRel.Core.Interfaces.Startup;

/// <summary>
/// A start-up step run after IBeforeStartup, just before the shell is shown.
/// </summary>
public interface IBeforeDisplayRootView
{
    Task OnBeforeDisplayRootView();
}
