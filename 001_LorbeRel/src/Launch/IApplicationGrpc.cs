namespace LorbeRel.Launch;

/// <summary>
/// What a running app offers other processes of the app over its own pipe.
/// </summary>
public interface IApplicationGrpc
{
    /// <summary>
    /// Hands a later launch's command line to the running app.
    /// </summary>
    Task InvokeRunningInstance(string[] args);

    Task<int> GetPid();

    Task<bool> IsAdmin();

    /// <summary>
    /// Ends the app when pid is its own process id.
    /// </summary>
    Task Shutdown(int pid);
}
