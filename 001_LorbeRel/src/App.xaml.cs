using LorbeRel.Application;

namespace LorbeRel;

public partial class App : System.Windows.Application
{
    public App()
    {
        // Hooked before Startup fires, so the boot line is logged.
        this.RegisterApplicationsEventsLogging();
    }
}
