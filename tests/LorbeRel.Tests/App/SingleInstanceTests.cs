/*
 * Starts two ApplicationGrpc instances under one unique name. The first launch claims the name;
 * the later one forwards its arguments instead of starting. The running instance listens through
 * BridaLia, which runs its handlers on an inline dispatcher. A recorder handler captures the
 * forwarded deep link, and the arguments manager passed to BridaLia ends up initialised.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Launch;
using LorbeRel.Launch.StartupArguments;
using LorbeRel.Views.Launch;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace LorbeRel.Tests.App;

public class SingleInstanceTests
{
    /// <summary>
    /// Runs each callback at once on the calling thread, in place of the UI dispatcher.
    /// </summary>
    private sealed class InlineDispatcher : IDispatcher
    {
        public void Invoke(Action callback, int priority = 9) => callback();
        public Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority = 9) => Task.FromResult(callback());
        public Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority = 9) => callback();
        public bool? InvokeWithResponse(Func<bool?> callback, int priority = 9) => callback();
        public Task InvokeAsync(Func<Task> callback, int priority) => callback();
        public Task InvokeAsync(Func<Task> callback) => callback();
    }

    private sealed class Recorder : IOnInvokeWithArgs
    {
        /// <summary>
        /// Completes with the deep link from the first invocation. TrySetResult ignores any later
        /// ones.
        /// </summary>
        public readonly TaskCompletionSource<string> DeepLink = new();

        public Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
        {
            DeepLink.TrySetResult(startupArgumentsAccessor.Deeplink);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task SecondLaunchForwardsItsArgumentsToTheRunningOne()
    {
        // A new Guid in the name keeps repeated or parallel runs from finding each other's
        // instance.
        var name = "LorbeRel-test-" + Guid.NewGuid();
        using var running = new ApplicationGrpc();
        using var second = new ApplicationGrpc();
        var recorder = new Recorder();
        var manager = new StartupArgumentsManager(new StartupArgsParser());

        // True means this call claimed the name. Listening starts only after that.
        Assert.True(await running.CreateOrInvoke(name, new[] { "LorbeRel.exe" }));
        running.ListenForInvoke(new BridaLia(manager, () => new[] { recorder }, new InlineDispatcher(), NullLogger<BridaLia>.Instance));
        // False means the name was already held, so this launch's arguments, including the deep
        // link, go to the running instance.
        Assert.False(await second.CreateOrInvoke(name, new[] { "LorbeRel.exe", "lorberel://connect" }));

        // The wait is capped at 10 seconds, so a forward that never arrives fails the test instead
        // of blocking it.
        Assert.Equal("lorberel://connect", await recorder.DeepLink.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.True(manager.IsInitialized);
    }
}
