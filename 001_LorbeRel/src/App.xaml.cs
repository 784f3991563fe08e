using LorbeRel.Application;
using LorbeRel.Configuration.Ioc.AutofacBootstrapping;
using LorbeRel.Trace;

namespace LorbeRel;

public partial class App : System.Windows.Application
{
    private readonly AppBootstrapper _bootstrapper;

    public App()
    {
        AppTrace.Log.ExecuteStep(AppExecuteStep.Construct);
        // Hooked before Startup fires, so the boot line is logged.
        this.RegisterApplicationsEventsLogging();
        // The bootstrapper runs the start on this application's Startup and the shutdown on its Exit.
        _bootstrapper = new AppBootstrapper();
    }
}
