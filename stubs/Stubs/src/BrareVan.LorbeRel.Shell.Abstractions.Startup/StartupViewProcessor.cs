// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Startup.StartupViewProcessor): the
// views the shell shows after sign-in. Its only caller, the login deep link, already brings the main window up
// (FocusMainWindow), so the default flow has nothing more to show.
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Shell.Abstractions.Startup
{
    public class StartupViewProcessor : IStartupViewProcessor
    {
        public Task Execute(StartupFlow flow) => Task.CompletedTask;
    }
}
