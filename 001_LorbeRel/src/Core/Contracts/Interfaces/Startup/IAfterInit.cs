namespace LorbeRel.Core.Contracts.Interfaces.Startup;

/// <summary>
/// Runs once the container is built, before the shell is shown.
/// </summary>
public interface IAfterInit
{
    Task OnAfterInit();
}
