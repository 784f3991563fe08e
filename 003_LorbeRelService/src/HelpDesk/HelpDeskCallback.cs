/*
 * Keeps the WCF callback channels of connected clients and pushes help desk feedback results to
 * them. A client calls Register from inside its own service operation, which stores its channel.
 * CallFeedbackSent later invokes OnCallback on each stored channel. Both paths share one list
 * under one lock, and a channel that fails with a communication or disposal error is dropped while
 * the others keep receiving.
 */
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.ServiceProxy.HelpDesk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace LorbeRel.Service.HelpDesk
{
    public sealed class HelpDeskCallback
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();
        private readonly object _instanceLock = new object();
        private readonly List<IHelpDeskCallback> _callbacks = new List<IHelpDeskCallback>();

        public void Register()
        {
            lock (_instanceLock)
            {
                // OperationContext.Current exists only while a WCF operation is running, so
                // Register must be called from within a service call. Each call adds an entry,
                // even for a channel that is already listed.
                _callbacks.Add(OperationContext.Current.GetCallbackChannel<IHelpDeskCallback>());
            }
        }

        public void CallFeedbackSent(CallbackArgs args)
        {
            _log.Info($"Calling client. {(args.BugReportIssueType.HasValue ? $"Bug report issue type: {args.BugReportIssueType}" : "")}");
            SafeCall(c => c.OnCallback(args));
        }

        private void SafeCall(Action<IHelpDeskCallback> callbackAction)
        {
            lock (_instanceLock)
            {
                // Channels are compared by reference: Mono's callback channels do not equal themselves.
                foreach (var callback in _callbacks.ToList())
                {
                    try
                    {
                        // The loop walks a snapshot so failed channels can be removed mid-loop.
                        // This check skips an entry already removed earlier in the same pass, for
                        // example a channel registered twice that failed on its first entry.
                        if (_callbacks.Exists(c => ReferenceEquals(c, callback)))
                        {
                            callbackAction(callback);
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
                    }
                }
            }
        }
    }
}
