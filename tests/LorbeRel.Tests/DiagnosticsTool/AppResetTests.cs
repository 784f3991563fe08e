/*
 * Tests the diagnostics tool's app reset. The view model stops a running process named like the
 * app. It must then fail at the service step and still enable its button again. ClearData is
 * checked to delete everything in a folder except the logs directory.
 */
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using LorbeRel.DiagnosticsTool.ViewModels;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class AppResetTests
    {
        [Fact]
        public async Task App_reset_stops_the_apps_processes_up_to_the_Windows_service_step_then_frees_the_buttons()
        {
            // A copy of the system sleep program, named like the app, gives the reset a real
            // process to find. It runs for 60 seconds, so it exits within the wait only if
            // something stops it.
            var exe = Path.Combine(Directory.CreateTempSubdirectory().FullName, "LorbeRel");
            File.Copy("/bin/sleep", exe);
            using var app = Process.Start(exe, "60");
            using var container = DiagnosticsToolContainerTests.BuildContainer();

            // The service step comes next; off Windows it throws (there is no service manager) and the reset ends there.
            var appReset = container.Resolve<AppResetViewModel>();
            appReset.AppReset();
            // Waits up to ten seconds off the test thread. If the process is still running it is
            // killed so it does not outlive the test, and the assertion then fails.
            var stopped = await Task.Run(() => app.WaitForExit(10000));
            if (!stopped)
            {
                app.Kill();
            }

            Assert.True(stopped);
            // The failed step still frees the buttons.
            for (var i = 0; i < 100 && !appReset.CanAppReset; i++)
            {
                await Task.Delay(50);
            }

            Assert.True(appReset.CanAppReset);
        }

        [Fact]
        public void ClearData_removes_the_app_data_but_keeps_the_logs()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(folder, "logs"));
            File.WriteAllText(Path.Combine(folder, "logs", "app.log"), "log");
            Directory.CreateDirectory(Path.Combine(folder, "Settings"));
            File.WriteAllText(Path.Combine(folder, "Settings", "user.config"), "x");
            File.WriteAllText(Path.Combine(folder, "state.json"), "{}");

            using var container = DiagnosticsToolContainerTests.BuildContainer();
            container.Resolve<AppReset>().ClearData(folder);

            // The logs directory must be the only entry left; the Settings directory and
            // state.json are expected to be gone.
            Assert.Equal(new[] { Path.Combine(folder, "logs") }, Directory.GetFileSystemEntries(folder));
            Assert.True(File.Exists(Path.Combine(folder, "logs", "app.log")));
        }
    }
}
