/*
 * Names the application's startup, run and shutdown stages for tracing, numbered from zero in
 * declared order.
 */
namespace LorbeRel.Trace;

enum AppExecuteStep
{
    Construct,
    Startup,
    CheckingForRunningApp,
    StartingSelfPipes,
    AppArgsPass,
    SplashScreen,
    DisplayRootView,
    StartupViewProcessing,
    InstanceRun,
    ModulesLoad,
    ModulesInit,
    BootstraperInit,
    ComponentsInit,
    ApplicationRun,
    Stopping,
    PipeHostStart,
    PipeHostStarted
}
