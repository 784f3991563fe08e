/*
 * Runs the network flush view model against fake ipconfig and netsh scripts placed first on PATH.
 * All five commands must run in order even though one fails. Afterwards both the flush and the app
 * reset buttons must be enabled again.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.DiagnosticsTool.ViewModels;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class NetworkFlushTests
    {
        [Fact]
        public async Task Network_flush_runs_its_commands_in_order_past_a_failing_one_then_frees_the_buttons()
        {
            // ipconfig and netsh first on PATH: each records its call, and ipconfig /release fails.
            var bin = Directory.CreateTempSubdirectory().FullName;
            var calls = Path.Combine(bin, "calls");
            foreach (var command in new[] { "ipconfig", "netsh" })
            {
                // Each script appends its name and arguments to the calls file. The script's last
                // command is a test whose status becomes the exit code, so only a first argument
                // of /release fails.
                File.WriteAllText(Path.Combine(bin, command), $"#!/bin/sh\necho \"{command} $*\" >> '{calls}'\n[ \"$1\" != /release ]\n");
                File.SetUnixFileMode(Path.Combine(bin, command), UnixFileMode.UserRead | UnixFileMode.UserExecute);
            }

            var path = Environment.GetEnvironmentVariable("PATH");
            // Changed before the container is built, and restored in finally, so PATH is reset
            // even if the polling throws.
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            using var container = DiagnosticsToolContainerTests.BuildContainer();
            var (networkFlush, appReset) = (container.Resolve<NetworkFlushViewModel>(), container.Resolve<AppResetViewModel>());
            try
            {
                networkFlush.NetworkFlush();
                // Polls up to 200 times at 50 ms, about ten seconds, until five calls are recorded
                // and the flush button is enabled again.
                for (var i = 0; i < 200 && !(File.Exists(calls) && File.ReadAllLines(calls).Length == 5 && networkFlush.CanNetworkFlush); i++)
                {
                    await Task.Delay(50);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            Assert.Equal(new[] { "ipconfig /flushdns", "ipconfig /release", "ipconfig /renew", "netsh winsock reset", "netsh int ip reset" }, File.ReadAllLines(calls));
            Assert.True(networkFlush.CanNetworkFlush);
            // The app reset button must be enabled again too, so the flush's busy state spans the
            // other panels.
            Assert.True(appReset.CanAppReset);
        }
    }
}
