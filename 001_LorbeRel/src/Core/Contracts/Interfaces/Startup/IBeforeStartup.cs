namespace LorbeRel.Core.Contracts.Interfaces.Startup;

/// <summary>
/// Runs before the shell is shown.
/// </summary>
public interface IBeforeStartup
{
    Task OnBeforeStartup();
}
