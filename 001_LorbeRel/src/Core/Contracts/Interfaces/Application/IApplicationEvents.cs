namespace LorbeRel.Core.Contracts.Interfaces.Application;

/// <summary>
/// Events about the app losing focus and starting to shut down.
/// </summary>
public interface IApplicationEvents
{
    event EventHandler? Deactivated;

    event EventHandler? ShutdownStarted;
}
