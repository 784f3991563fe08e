using System.Diagnostics;
using LorbeRel.Core.Interfaces.Shell;

namespace LorbeRel.NewViews.Shell;

/// <summary>
/// Hands web addresses to the system shell, which opens them in the default browser.
/// </summary>
public class ProcessLauncher : IProcessLauncher
{
    public void LaunchWebAddress(string url) => Process.Start(new ProcessStartInfo(url) { UseShellExecute = true })?.Dispose();
}
