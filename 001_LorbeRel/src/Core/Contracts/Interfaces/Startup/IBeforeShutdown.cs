namespace LorbeRel.Core.Contracts.Interfaces.Startup;

/// <summary>
/// Runs when the app exits; the token is cancelled when the step times out.
/// </summary>
public interface IBeforeShutdown
{
    Task OnBeforeShutdown(CancellationToken token);
}
