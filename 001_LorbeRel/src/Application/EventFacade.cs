/*
 * Routes in-process events through MediatR and keeps one-shot continuations: a caller registers a
 * condition on an event type T and a follow-up event, and the first publish of a matching T also
 * publishes the follow-up. Every publish path for IBaseEvent messages, the explicitly implemented
 * second interface included, ends in PublishInternal. That method delivers the message to MediatR
 * handlers, then takes the type's shared lock and removes the matching continuations, then
 * publishes them the same way, so chains of continuations run recursively.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR.Courier;
using Nord.Logging.Tracing;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Messaging;
using MediatR;
using LorbeRel.Shared;

namespace LorbeRel.Application
{
    public sealed class EventFacade : IEventFacade, BrareVan.Communication.InProcess.IEventFacade
    {
        private readonly IMediator _mediator;
        private readonly ICourier _courier;

        /// <summary>
        /// Entries are added and removed under the per-type lock for their key; the dictionary
        /// itself is shared by every type, so it is concurrent.
        /// </summary>
        private readonly ConcurrentDictionary<Type, List<EventMaybe>> _continuations = new();

        /// <summary>
        /// The condition only sees events whose runtime type is exactly T, because PublishInternal
        /// looks lists up by message.GetType(). A continuation registered for an interface or a
        /// base type is not found when a derived type is published.
        /// </summary>
        public Task PublishAfter<T, C>(Func<T, bool> condition, C continuation)
            where T : IBaseEvent
            where C : IBaseEvent
            => AddContinuation(typeof(T), n => condition((T) n), continuation);

        /// <summary>
        /// Takes the same per-type lock that PublishInternal holds while matching, so a
        /// registration cannot interleave with the list being searched and trimmed. The lock comes
        /// from a static map and is shared across facade instances.
        /// </summary>
        private async Task AddContinuation(Type key, Func<IBaseEvent, bool> condition, IBaseEvent continuation)
        {
            using var _ = await key.GetLock().LockAsync().ConfigureAwait(false);

            _continuations.Append(key, new EventMaybe(
                condition,
                continuation));
        }

        public EventFacade(IMediator mediator, ICourier courier)
        {
            _mediator = mediator;
            _courier = courier;
        }

        public Task Publish<T>(T message, CancellationToken token = default)
            where T : IEvent
        {
            return PublishAsync(message, token);
        }

        /// <summary>
        /// Goes through the same path as Publish; nothing here switches threads.
        /// </summary>
        public Task PublishOnUIThreadAsync<T>(T message, CancellationToken token = default)
            where T : IUiEvent
        {
            return PublishAsync(message, token);
        }

        public Task PublishAsync<T>(T @event, CancellationToken token = default) 
            where T : IBaseEvent
        {
            return PublishInternal(@event, token);
        }

        public void Subscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler)
            where TNotification : class, IBaseEvent
        {
            _courier.SubscribeWeak(handler);
        }

        public void Unsubscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler)
            where TNotification : class, IBaseEvent
        {
            _courier.UnSubscribe(handler);
        }

        // The shell's facade (BrareVan.Communication.InProcess) is the same facade under another
        // name; its callers publish through the same path. Messages of the shell's own libraries
        // are not IBaseEvent and go to MediatR directly.
        Task BrareVan.Communication.InProcess.IEventFacade.Publish<T>(T message, CancellationToken token)
            => PublishAny(message, token);

        Task BrareVan.Communication.InProcess.IEventFacade.PublishAsync<T>(T @event, CancellationToken token)
            => PublishAny(@event, token);

        Task BrareVan.Communication.InProcess.IEventFacade.PublishOnUIThreadAsync<T>(T @event, CancellationToken token)
            => PublishAny(@event, token);

        /// <summary>
        /// The returned task is not awaited; it is handed to SafeIgnore.
        /// </summary>
        void BrareVan.Communication.InProcess.IEventFacade.PublishAndForget<T>(T @event)
            => PublishAny(@event, default).SafeIgnore();

        /// <summary>
        /// A continuation that is not an IBaseEvent throws InvalidCastException at the cast, before
        /// anything is registered.
        /// </summary>
        Task BrareVan.Communication.InProcess.IEventFacade.PublishAfter<T, C>(Func<T, bool> condition, C continuation)
            => AddContinuation(typeof(T), n => condition((T)(object)n), (IBaseEvent)continuation);

        void BrareVan.Communication.InProcess.IEventFacade.Subscribe<T>(Func<T, CancellationToken, Task> handler) => _courier.SubscribeWeak(handler);

        void BrareVan.Communication.InProcess.IEventFacade.Unsubscribe<T>(Func<T, CancellationToken, Task> handler) => _courier.UnSubscribe(handler);

        /// <summary>
        /// Only IBaseEvent messages reach PublishInternal, so other messages never trigger
        /// continuations.
        /// </summary>
        private Task PublishAny(object message, CancellationToken token)
            => message is IBaseEvent baseEvent ? PublishInternal(baseEvent, token) : _mediator.Publish(message, token);

        private async Task PublishInternal<T>(T message, CancellationToken ct = default)
            where T : IBaseEvent
        {
            LoggingTraceIdContext.TrySet();
            // Handlers finish before continuations are examined. If this publish throws, the
            // matching continuations stay registered.
            await _mediator.Publish(message, ct).ConfigureAwait(false);

            // The runtime type picks the list and the lock, so a message passed as IBaseEvent
            // still finds the lists registered for its concrete type.
            var key = message.GetType();

            var matching = Array.Empty<IBaseEvent>();
            // Matching and removal happen under the lock, so two concurrent publishes of the same
            // type cannot both take one continuation.
            using (await key.GetLock().LockAsync(ct).ConfigureAwait(false))
            {
                // With no list for the type this yields an empty array; a list that has been
                // emptied stays in the dictionary.
                matching = _continuations.TryGetFrom(
                    key, 
                    list => list.WhereIsFit(message), 
                    Array.Empty<IBaseEvent>);
            }

            if (matching.Length == 0)
            {
                return;
            }

            // The lock is already released here, so a follow-up of the same type can take it
            // again. Follow-ups are published concurrently, and each may trigger its own
            // continuations.
            await Task.WhenAll(
                    matching.Select(n => PublishInternal(n, ct)))
                .ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Pairs a condition with the event to publish when it matches. Because this is a struct,
    /// List.Remove finds entries by field-wise equality.
    /// </summary>
    internal readonly struct EventMaybe
    {
        public EventMaybe(
            Func<IBaseEvent, bool> condition,
            IBaseEvent notification)
        {
            Condition = condition;
            Notification = notification;
        }

        internal Func<IBaseEvent, bool> Condition { get; }

        internal IBaseEvent Notification { get; }
    }
}
