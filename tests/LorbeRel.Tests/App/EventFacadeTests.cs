/*
 * Checks two facade behaviours in the app's real container: one-shot deferred publishing with
 * PublishAfter, and a deep link that acts only once the user has signed in. Handlers are held in
 * locals and kept alive with GC.KeepAlive. The first test also forces a collection right after
 * subscribing, so its subscription must survive a garbage collection while the handler is still
 * referenced.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Messages.DeepLink;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Launch.DeepLink;
using Xunit;

namespace LorbeRel.Tests.App;

public class EventFacadeTests
{
    public record Connected(bool Ok) : IEvent;

    public record ShowInvite(string Email) : IEvent;

    [Fact]
    public async Task PublishAfterReleasesTheContinuationOnceOnAMatchingEvent()
    {
        using var container = AppContainer.Build();
        var facade = container.Resolve<IEventFacade>();
        var received = new List<string>();
        Func<ShowInvite, CancellationToken, Task> handler = (e, _) => { lock (received) received.Add(e.Email); return Task.CompletedTask; };
        facade.Subscribe(handler);
        GC.Collect();

        // Queues the ShowInvite for the first Connected whose Ok is true: Connected(false) doesn't
        // release it, and the second Connected(true) doesn't publish it again.
        await facade.PublishAfter<Connected, ShowInvite>(c => c.Ok, new ShowInvite("a@b.c"));
        await facade.PublishAsync(new Connected(false));
        Assert.Empty(received);
        await facade.PublishAsync(new Connected(true));
        await facade.PublishAsync(new Connected(true));

        Assert.Equal(new[] { "a@b.c" }, received);
        GC.KeepAlive(handler);
    }

    [Fact]
    public async Task MeshnetOnLinkOfASignedInUserEnablesMeshnetAfterItsWindowShows()
    {
        using var container = AppContainer.Build(null, typeof(DeepLinkHandler));
        var facade = container.Resolve<IEventFacade>();
        var published = new List<Type>();
        Func<IBaseEvent, CancellationToken, Task> handler = (e, _) => { lock (published) published.Add(e.GetType()); return Task.CompletedTask; };
        facade.Subscribe<ShowMeshnetMainWindow>(handler);
        facade.Subscribe<EnableMeshnet>(handler);

        // Before any sign-in, the meshnet link publishes neither event.
        await facade.PublishAsync(new DeepLinkCalled(new Uri("lorberel://meshnet-on")));
        Assert.Empty(published);
        // A login link with status done and an exchange token comes first; the meshnet link after
        // it publishes the window event and then EnableMeshnet, in that order.
        await facade.PublishAsync(new DeepLinkCalled(new Uri("lorberel://login?action=login&status=done&exchange_token=t1")));
        await facade.PublishAsync(new DeepLinkCalled(new Uri("lorberel://meshnet-on")));

        Assert.Equal(new[] { typeof(ShowMeshnetMainWindow), typeof(EnableMeshnet) }, published);
        GC.KeepAlive(handler);
    }
}
