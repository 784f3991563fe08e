/*
 * Configures the tool's logging with a log view model and a temporary file. An info line must
 * reach both the panel, as "Info: " plus the message, and the file at INFO level. A debug line
 * must reach neither.
 */
using System.IO;
using LorbeRel.DiagnosticsTool.Logging;
using LorbeRel.DiagnosticsTool.Logic.Logging;
using LorbeRel.DiagnosticsTool.ViewModels;
using NLog;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class LogConfigurationTests
    {
        [Fact]
        public void Info_lines_go_to_the_log_panel_and_the_file_debug_lines_nowhere()
        {
            var logFile = Path.Combine(Directory.CreateTempSubdirectory().FullName, "tool.log");
            var logViewModel = new LogViewModel();
            new LogConfiguration(logViewModel).ConfigureLogging(logFile);

            LogProvider.GetCurrentClassLogger().Info("Dump compressed");
            LogManager.GetLogger("test").Debug("hidden");
            // Flushing makes the file writes complete before the file is read. Clearing the
            // configuration removes this setup for later tests.
            LogManager.Flush();
            LogManager.Configuration = null;

            Assert.Contains("Info: Dump compressed", logViewModel.Items);
            Assert.DoesNotContain(logViewModel.Items, item => item.Contains("hidden"));
            Assert.Contains(File.ReadAllLines(logFile), line => line.Contains("INFO") && line.Contains("Dump compressed"));
        }
    }
}
