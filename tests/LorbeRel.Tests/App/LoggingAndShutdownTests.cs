/*
 * Checks that the app's logging writes an error to both the app log and the error log under the
 * local app data logs folder. It also checks that shutdown still runs the remaining steps when one
 * of them throws.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.Core.Common;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

// The app's and the tool's logging set-ups both replace NLog's global configuration, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorbeRel.Tests.App;

public class LoggingAndShutdownTests
{
    /// <summary>
    /// Wraps a delegate as a shutdown step, so each test can supply steps inline.
    /// </summary>
    private sealed class Step(Func<CancellationToken, Task> run) : IBeforeShutdown
    {
        public Task OnBeforeShutdown(CancellationToken token) => run(token);
    }

    [Fact]
    public void AppLogGoesToTheAppFileAndErrorsAlsoToTheErrorsFile()
    {
        var marker = Guid.NewGuid().ToString();
        // Disposing the provider ends the logging set-up before the flush and the file reads
        // below.
        using (var provider = AppLogsConfigurator.CreateConfiguration().BuildServiceProvider())
        {
            provider.GetRequiredService<ILogger<LoggingAndShutdownTests>>().LogError("failed {Marker}", marker);
        }

        // Flushes NLog's targets so the message is in the files before they're read.
        NLog.LogManager.Flush();
        // The configured paths contain NLog's ${shortdate} placeholder; replacing it with today's
        // date in yyyy-MM-dd form gives the actual file names.
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Contains(marker, File.ReadAllText(LogsPaths.GetAppLogsPath().Replace("${shortdate}", today)));
        Assert.Contains(marker, File.ReadAllText(LogsPaths.GetErrorLogsPath().Replace("${shortdate}", today)));
        Assert.StartsWith(ApplicationPaths.LocalAppDataLogs, LogsPaths.GetAppLogsPath());
    }

    [Fact]
    public async Task AFailingShutdownStepDoesNotStopTheOthers()
    {
        var ran = 0;
        using var container = AppContainer.Build(b =>
        {
            // This step throws from the delegate itself, before any Task is returned; the step
            // after it must still run exactly once.
            b.RegisterInstance(new Step(_ => throw new InvalidOperationException("broken"))).As<IBeforeShutdown>();
            b.RegisterInstance(new Step(_ => { ran++; return Task.CompletedTask; })).As<IBeforeShutdown>();
        });

        await container.Resolve<AppShutdownExecutor>().Execute();

        Assert.Equal(1, ran);
    }
}
