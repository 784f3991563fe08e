/*
 * After application startup, adds two cards to the layout's security suite zone: a dedicated IP
 * card and a dedicated server card. Each card is built by SecuritySuiteZoneContentViewFactory from
 * its view and view-model types, a priority value and the service provider. OnAfterStartup does
 * the work synchronously and returns a completed task.
 */
using System;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.ProductHub;
using LorbeRel.Application.ViewModels.DedicatedIp;
using LorbeRel.Application.ViewModels.DedicatedServers;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Views.DedicatedIp.Producthub;
using LorbeRel.Views.DedicatedServers.Producthub;

namespace LorbeRel.Configuration.Zones;

public class SecuritySuiteZoneRegistrator : IAfterStartup
{
    private readonly ILayoutManager _layoutManager;
    private readonly IServiceProvider _serviceProvider;

    public SecuritySuiteZoneRegistrator(ILayoutManager layoutManager, IServiceProvider serviceProvider)
    {
        _layoutManager = layoutManager;
        _serviceProvider = serviceProvider;
    }

    public Task OnAfterStartup()
    {
        InitializeSecuritySuiteLayout();
        return Task.CompletedTask;
    }

    private void InitializeSecuritySuiteLayout()
    {
        var securitySuiteZone = _layoutManager.GetSecuritySuiteZone();
        // Each card's position within the zone is given by its SecuritySuiteCardPriority value,
        // not by the order of the AddView calls.
        var dedicatedIpSecuritySuite = SecuritySuiteZoneContentViewFactory
            .Create<DedicatedIpSecuritySuiteCardView, DedicatedIpSecuritySuiteCardViewModel>(
                new SecuritySuiteZoneProperties(SecuritySuiteCardPriority.DEDICATED_IP),
                _serviceProvider);
        securitySuiteZone.AddView(dedicatedIpSecuritySuite);
        var dedicatedServerSecuritySuite = SecuritySuiteZoneContentViewFactory
            .Create<DedicatedServerSecuritySuiteCardView, DedicatedServerSecuritySuiteCardViewModel>(
                new SecuritySuiteZoneProperties(SecuritySuiteCardPriority.DEDICATED_SERVER),
                _serviceProvider);
        securitySuiteZone.AddView(dedicatedServerSecuritySuite);
    }
}
