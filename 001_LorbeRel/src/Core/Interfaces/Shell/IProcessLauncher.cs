namespace LorbeRel.Core.Interfaces.Shell;

/// <summary>
/// Starts other programs for the app.
/// </summary>
public interface IProcessLauncher
{
    /// <summary>
    /// Hands the web address to the system, which opens it in the default browser.
    /// </summary>
    void LaunchWebAddress(string url);
}
