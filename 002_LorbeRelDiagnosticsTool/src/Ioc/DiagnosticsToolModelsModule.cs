/*
 * Registers the diagnostics tool's view models and views with an Autofac container. Load registers
 * the main panel view models and the shell as single instances, so every resolve returns the same
 * object and the shell shares the panels that other classes receive. It then calls two helpers for
 * the dialog view models and the views. The views get default registrations, so each resolve
 * builds a new control.
 */
using Autofac;
using LorbeRel.DiagnosticsTool.UI;
using LorbeRel.DiagnosticsTool.ViewModels;
using LorbeRel.DiagnosticsTool.Views;

namespace LorbeRel.DiagnosticsTool.Ioc;

public class DiagnosticsToolModelsModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        base.Load(builder);

        builder.RegisterType<DiagnosticsViewModel>().SingleInstance();
        builder.RegisterType<AppResetViewModel>().SingleInstance();
        builder.RegisterType<AppDumpViewModel>().SingleInstance();
        builder.RegisterType<ServiceDumpViewModel>().SingleInstance();
        builder.RegisterType<NetworkFlushViewModel>().SingleInstance();
        builder.RegisterType<LogViewModel>().SingleInstance();
        builder.RegisterType<ShellViewModel>().SingleInstance();

        RegisterDiagnosticsUIModule(builder);
        RegisterViews(builder);
    }

    private void RegisterDiagnosticsUIModule(ContainerBuilder builder)
    {
        // Registered without SingleInstance, so each call of the Func factory in
        // DiagnosticsViewModel builds a fresh warning dialog with default state.
        builder.RegisterType<DiagnosticsWarningViewModel>();
        // Shared instance: DiagnosticsViewModel sets TicketNumber on this same object before
        // showing it.
        builder.RegisterType<ReportSentPopupViewModel>().SingleInstance();
    }
    
    private void RegisterViews(ContainerBuilder builder)
    {
        builder.RegisterType<DiagnosticsView>();
        builder.RegisterType<AppResetView>();
        builder.RegisterType<AppDumpView>();
        builder.RegisterType<ServiceDumpView>();
        builder.RegisterType<NetworkFlushView>();
        builder.RegisterType<LogView>();
        builder.RegisterType<ShellView>();
        builder.RegisterType<DiagnosticsWarningView>();
        builder.RegisterType<ReportSentPopupView>();
    }
}
