namespace LorbeRel.Core.Contracts.Interfaces.Startup;

public interface IStartupArgumentsAccessor
{
    string Deeplink { get; }
    bool IsInitialized { get; }
    bool IsRestarted { get; }
    string[] ArgumentsCommandLine { get; }
    IStartupArgs InitialLaunchArguments { get; }
    IStartupArgs Arguments { get; }
    /// <summary>
    /// Takes the raw command-line arguments.
    /// </summary>
    void Initialize(string[] args);
}
