namespace LorbeRel.Core.Contracts.Interfaces.Startup;

/// <summary>
/// Runs after the shell is shown.
/// </summary>
public interface IAfterStartup
{
    Task OnAfterStartup();
}
