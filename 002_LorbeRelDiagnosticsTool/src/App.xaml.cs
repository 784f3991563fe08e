using System.Windows;

namespace LorbeRel.DiagnosticsTool
{
    /// <summary>
    /// The tool's start: its resources create the AppBootstrapper, which starts with the application.
    /// </summary>
    public partial class App : Application
    {
    }
}
