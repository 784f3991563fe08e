/*
 * Hooks logging onto the WPF application's lifetime events. RegisterApplicationsEventsLogging
 * subscribes three handlers to the App: one writes a boot line with app version, OS and bitness,
 * one writes the exit code, and one records unhandled dispatcher exceptions at Fatal level. The
 * logger is created lazily on first use and shared by all handlers.
 */
using Liberation.Configuration;

using NLog;

using System;
using System.Windows;
using System.Windows.Threading;

using ILog = LorbeRel.Logging.Abstractions.ILog;
using LogProvider = LorbeRel.Logging.LogProvider;

namespace LorbeRel.Application
{
    public static class ApplicationEventsLogger
    {
        /// <summary>
        /// Lazy defers logger creation until a handler first runs.
        /// </summary>
        private static readonly Lazy<ILog> _log = new Lazy<ILog>(LogProvider.GetCurrentClassLogger);

        /// <summary>
        /// Must be called before Startup is raised, or the boot line is never written.
        /// </summary>
        public static void RegisterApplicationsEventsLogging(this App app)
        {
            app.Startup += LogStartupMessage;
            app.Exit += LogExitMessage;
            app.DispatcherUnhandledException += LogUnhandledException;
        }

        private static void LogStartupMessage(object sender, StartupEventArgs e)
        {
            _log.Value.Info("= Booting LorbeRel version: " +
                            SandboxAssembliesCache.EntryAssemblyVersion() +
                            " os: " +
                            Environment.OSVersion.VersionString + " " +
                            $"{(Environment.Is64BitOperatingSystem ? 64 : 32)} bit =");
        }

        private static void LogExitMessage(object sender, ExitEventArgs e)
        {
            _log.Value.Info($"Exiting gracefully. Exit code {e.ApplicationExitCode}");
        }

        /// <summary>
        /// Leaves e.Handled untouched, so this handler only records the exception.
        /// </summary>
        private static void LogUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is AggregateException aggregateException)
            {
                _log.Value.Fatal(aggregateException, "Aggregate exception occurred: " + aggregateException.Message);
                // Flatten merges nested AggregateExceptions into one list, so each leaf exception
                // is logged once with its own stack.
                foreach (var innerAggregateException in aggregateException.Flatten().InnerExceptions)
                {
                    _log.Value.Fatal(innerAggregateException, innerAggregateException.Message);
                }
            }
            else
            {
                _log.Value.Fatal(e.Exception, e.Exception.Message);
            }

            // Forces NLog to write out buffered entries, so the fatal records are kept even if the
            // process ends right after.
            LogManager.Flush();
        }
    }
}
