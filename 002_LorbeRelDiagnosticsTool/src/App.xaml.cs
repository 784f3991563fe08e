using System.Windows;

namespace LorbeRel.DiagnosticsTool
{
    /// <summary>
    /// The tool's start: the bootstrapper hooks this application's startup, builds the container and shows the shell.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            new AppBootstrapper();
        }
    }
}
