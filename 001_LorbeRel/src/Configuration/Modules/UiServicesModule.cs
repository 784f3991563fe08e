/*
 * Registers UI services with Autofac: transient helpers, singleton window management and
 * listeners, and an IP insights service whose address comes from configuration.
 */
using Autofac;
using Caliburn.Micro;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;
using BrareVan.UI.Localization;
using BrareVan.LorbeRel.Network.Contracts.Insights;
using Microsoft.Extensions.Configuration;
using LorbeRel.Application.Common;
using LorbeRel.Configuration.Zones;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.NewViews.Shell;
using AppWindowManager = LorbeRel.NewViews.Shell.AppWindowManager;

namespace LorbeRel.Configuration.Modules;

internal class UiServicesModule : Module
{
    /// <summary>
    /// The IP insights address is read when that singleton is first resolved, not when the module
    /// loads; a setting that isn't an absolute URI makes the Uri constructor throw at that point.
    /// </summary>
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Transients()
            .Add<AppBusyHandler>()
            .Add<FileDialogService, IFileDialogService>();

        // AppWindowManager is exposed as both IWindowManager and IAppWindowManager, and
        // AutoActivate makes Autofac create ThemeChangedListener when the container is built, even
        // if nothing resolves it.
        builder
            .Singletons()
            .Add<AppWindowManager, IWindowManager, IAppWindowManager>()
            .Add<ThemeChangedListener>(
                c => c.AutoActivate())
            .Add<SecuritySuiteZoneRegistrator>(null, true);

        // The dashboard's IP look-up asks the address the "IpInsightsUrl" setting gives, this machine by default.
        builder
            .Singletons()
            .AddContext<IIpInsightsService>(ctx => new IpInsightsService(
                new Uri(ctx.Resolve<IConfiguration>()["IpInsightsUrl"] ?? "http://localhost:47700/ip-insights")));
    }
}
