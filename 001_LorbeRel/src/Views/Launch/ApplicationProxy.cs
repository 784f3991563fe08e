/*
 * Keeps one running instance and passes the command-line arguments of later launches to it.
 * CreateOrInvoke creates a named mutex. The process that created the mutex opens an in-process
 * service host at a fixed address. Any later process connects to that address, makes a one-way
 * call with its args, and closes the channel. The host's single AppProxy instance passes the args
 * to the object stored by ListenForInvoke. Because the mutex, host and target are static fields,
 * they are shared by every ApplicationProxy instance, and Dispose clears them for the whole
 * process.
 */
using Liberation.ServiceModel.Client;
using System;
using System.Linq;
using System.Threading.Tasks;
using Liberation.ServiceModel.Server;
using LorbeRel.Launch;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using LorbeRel.Shared;

namespace LorbeRel.Views.Launch
{
    public class ApplicationProxy : IDisposable
    {
        private static Mutex _singleInstanceMutex;
        private static SafeServiceHost _host;

        private static BridaLia _app;

        public void ListenForInvoke(BridaLia app)
        {
            // This must be set before a second launch calls in, because AppProxy ignores args
            // while _app is null.
            _app = app;
        }

        public async Task<bool> CreateOrInvoke(string uniqueName, string[] args)
        {
            bool firstInstance;

            // firstInstance is true only for the process that created the named mutex. That
            // process also owns the mutex until Dispose closes it.
            _singleInstanceMutex = new Mutex(true, uniqueName, out firstInstance);

            try
            {
                if (firstInstance)
                {
                    _host = new InprocHostFactory().Create<AppProxy>("lorberel-app/initialization");
                    // The host must open within ten seconds, or a TimeoutException is caught
                    // below.
                    _host.Open(TimeSpan.FromSeconds(10));
                }
                else
                {
                    var channel = new InprocChannelFactory().Create<IApplicationProxy>("lorberel-app/initialization");
                    try
                    {
                        await channel.Proxy.InvokeRunningInstance(args);
                    }
                    finally
                    {
                        // The channel is closed in finally, even when the call throws.
                        await channel.CloseAsync();
                    }
                }
            }
            catch (CommunicationException)
            {

            }
            catch (TimeoutException)
            {
                
            }

            // The value is returned even after a CommunicationException or TimeoutException,
            // because both are caught above. A second instance whose forwarding failed still gets
            // false.
            return firstInstance;
        }

        public void Dispose()
        {
            if (_singleInstanceMutex != null)
            {
                _singleInstanceMutex.Close();
                _singleInstanceMutex = null;
            }

            if (_host != null)
            {
                _host.Dispose();
                _host = null;
            }
        }

        [ServiceContract]
        private interface IApplicationProxy
        {
            /// <summary>
            /// IsOneWay means the sender does not wait for the running instance to handle the args.
            /// </summary>
            [OperationContract(IsOneWay = true)]
            Task InvokeRunningInstance(IList<string> args);
        }

        /// <summary>
        /// A single service object handles every call; it reads the static _app field.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class AppProxy : IApplicationProxy
        {
            public async Task InvokeRunningInstance(IList<string> args)
            {
                if (_app != null)
                {
                    // The received IList is turned into an array with SafeToArray before it is
                    // passed on.
                    await _app.InvokeRunningInstance(args.SafeToArray());
                }
            }
        }
    }
}
