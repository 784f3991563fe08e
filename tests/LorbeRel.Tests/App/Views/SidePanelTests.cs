using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Models.Application;
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.Vpn;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class SidePanelTests
{
    private sealed class Fakes : IRecentsManager, IServerGroups, IConnectionConfigFacade, IEventFacade, IAppWindowManager
    {
        public event EventHandler<WindowShownEventArgs>? WindowShown;
        public Task ShowAsync<TViewModel>(TViewModel viewModel, bool shouldShowOverlay = true) => Task.CompletedTask;
        public Task<bool?> ShowDialogAsync<TViewModel>(TViewModel viewModel) => Task.FromResult<bool?>(null);
        public List<object> Published { get; } = new();
        public Task<IEnumerable<Recent>> GetRecents() => Task.FromResult<IEnumerable<Recent>>(new[] { new Recent { Name = "Germany", Type = RecentType.Country } });
        public Task<IEnumerable<ServerGroup>> Groups() => Task.FromResult<IEnumerable<ServerGroup>>(new ServerGroup[] { new Country { Id = 3, Name = "Germany" }, new City { Id = 7, Name = "Berlin" } });
        public Task<VpnProtocol> GetVpnProtocol() => Task.FromResult(default(VpnProtocol));
        public Task Publish<T>(T message, CancellationToken token = default) where T : IEvent => PublishAsync(message, token);
        public Task PublishOnUIThreadAsync<T>(T message, CancellationToken token = default) where T : IUiEvent => PublishAsync(message, token);
        public Task PublishAsync<T>(T @event, CancellationToken token = default) where T : IBaseEvent { Published.Add(@event!); return Task.CompletedTask; }
        public Task PublishAfter<T, C>(Func<T, bool> condition, C continuation) where T : IBaseEvent where C : IBaseEvent => Task.CompletedTask;
        public void Subscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler) where TNotification : class, IBaseEvent { }
        public void Unsubscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler) where TNotification : class, IBaseEvent { }
    }

    [Fact]
    public async Task SidePanelListsRecentsAndCountriesAndQuickConnects()
    {
        var fakes = new Fakes();
        var sidePanel = new SidePanelServersViewModel(fakes, fakes, fakes, fakes, fakes);

        await ((IActivate)sidePanel).ActivateAsync();
        sidePanel.QuickConnectCommand.Execute(null);

        Assert.Equal("Germany", sidePanel.DisplayServerName);
        Assert.Equal(3, Assert.Single(sidePanel.CountriesList).Group.Id);
        var request = Assert.IsType<LegacyConnectionRequested>(Assert.Single(fakes.Published));
        Assert.Equal(ConnectionType.QuickConnect, request.Parameters.ConnectionType);
    }

    [Fact]
    public async Task PopupConnectsToTheChosenGroup()
    {
        var fakes = new Fakes();
        var popup = new CountryServerPopupViewModel(fakes, "Germany", await fakes.Groups());

        popup.ConnectCommand.Execute(popup.CountriesList[1]);

        var request = Assert.IsType<LegacyConnectionRequested>(Assert.Single(fakes.Published));
        Assert.Equal(ConnectionType.City, request.Parameters.ConnectionType);
        Assert.Equal(7, request.Parameters.Query.CityId);
    }
}
