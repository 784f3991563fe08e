using System;
using System.IO;
using System.Windows;
using Autofac;
using LorbeRel.DiagnosticsTool.Ioc;
using LorbeRel.DiagnosticsTool.Ioc.AutofacBootstrapping;
using LorbeRel.DiagnosticsTool.Logging;
using LorbeRel.DiagnosticsTool.ViewModels;

namespace LorbeRel.DiagnosticsTool
{
    /// <summary>
    /// Builds the tool's container, sets up logging and shows the shell.
    /// </summary>
    public class AppBootstrapper : AutofacBootstrapper
    {
        protected override void ConfigureContainer(ContainerBuilder builder)
        {
            builder.RegisterModule<DiagnosticsModule>();
            builder.RegisterModule<DiagnosticsToolModelsModule>();
        }

        protected override async void OnStartup(object sender, StartupEventArgs e)
        {
            // The tool logs beside the app's logs, which the diagnostics archive collects.
            Resolve<LogConfiguration>().ConfigureLogging(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorbeRel", "logs",
                "LorbeRelDiagnosticsTool.log"));

            await DisplayRootViewForAsync<ShellViewModel>();
        }
    }
}
