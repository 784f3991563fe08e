/*
 * Keeps the callback channels of registered clients and fans VPN state, error and reconnect
 * notifications out to each of them. Register must run inside a service operation, because it
 * takes the channel from the current operation context. Every broadcast goes through SafeCall
 * under one shared lock. SafeCall drops a channel whose call fails with a communication or
 * disposed error, and keeps one that timed out. State changes also raise the in-process
 * StatusChanged event before clients are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Vpn;

namespace LorbeRel.Service.VpnService
{
    public sealed class VpnEventsCallback
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public event EventHandler<VpnStateChangedArgsProxy> StatusChanged;

        private readonly object _instanceLock = new object();

        private readonly List<IVpnEventsCallback> _callbacks = new List<IVpnEventsCallback>();

        public void Register()
        {
            lock (_instanceLock)
            {
                // Duplicates are not checked, so a client that registers twice is called twice per
                // notification until its channel fails.
                _callbacks.Add(OperationContext.Current.GetCallbackChannel<IVpnEventsCallback>());
            }
        }

        public bool IsStateSupported(VpnState state)
        {
            // Only these four states return true; Failed, Error and every other state return
            // false.
            return state == VpnState.Connected || state == VpnState.Disconnecting
                                               || state == VpnState.Disconnected || state == VpnState.Unknown;
        }

        public void CallStateChanged(VpnStateChangedArgsProxy e)
        {
            _log.Info(
                $"Calling client. State: {e.State}. Server: {e.Connection.ServerDomain}. VpnConnectionDuration: {e.VpnConnectionDuration}");
            // The local event runs outside the lock and before the clients; if a handler throws,
            // SafeCall is never reached.
            StatusChanged?.Invoke(this, e);
            SafeCall(c => { c.OnStateChanged(e); });
        }

        public void CallErrorOccured(VpnErrorOccuredArgsProxy e)
        {
            _log.Info("Calling client. Error: " + e.Error.ErrorMessage);
            SafeCall(c => { c.OnErrorOccured(e); });
        }

        public void CallVpnReconnectOnErrorOccurred(
            VpnReconnectOnErrorOccurredEventArgsProxy e)
        {
            _log.Info("MelranexLynx reconnect requested. Error: " + e.ErrorText);
            SafeCall(c => { c.OnVpnReconnectOnErrorOccurred(e); });
        }

        private void SafeCall(Action<IVpnEventsCallback> callbackAction)
        {
            // The lock is held across every client call, so one slow client delays Register and
            // every other broadcast.
            lock (_instanceLock)
            {
                // The loop iterates over a copy because the handlers below remove from the list.
                // The check skips a channel already removed when an earlier duplicate entry failed.
                // Channels are compared by reference: Mono's callback channels do not equal themselves.
                foreach (var callback in _callbacks.ToList())
                {
                    try
                    {
                        if (_callbacks.Exists(c => ReferenceEquals(c, callback)))
                        {
                            callbackAction.Invoke(callback);
                        }
                    }
                    catch (CommunicationException)
                    {
                        _callbacks.RemoveAll(c => ReferenceEquals(c, callback));
                    }
                    catch (ObjectDisposedException)
                    {
                        _callbacks.RemoveAll(c => ReferenceEquals(c, callback));
                    }
                    catch (TimeoutException)
                    {
                        // ignored
                    }
                }
            }
        }
    }
}
