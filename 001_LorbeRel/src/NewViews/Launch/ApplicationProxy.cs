/*
 * Keeps one running instance and passes the command-line arguments of later launches to it.
 * CreateOrInvoke takes a named mutex. The process that created the mutex opens an in-process
 * service host at a fixed address. A later process instead connects to that address, sends its
 * args, then closes the channel. The host's single AppProxy instance hands received args to the
 * object registered through ListenForInvoke. All state is static, so Dispose releases the mutex
 * and host for the whole process.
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

namespace LorbeRel.NewViews.Launch;

public class ApplicationProxy : IDisposable
{
    private static Mutex _singleInstanceMutex;
    private static SafeServiceHost _host;

    private static BridaLia _app;

    public void ListenForInvoke(BridaLia app)
    {
        // If this is called after args have already arrived, AppProxy will have dropped those
        // args.
        _app = app;
    }

    public async Task<bool> CreateOrInvoke(string uniqueName, string[] args)
    {
        bool firstInstance;

        // firstInstance is true only for the process that created the named mutex. That process
        // also owns the mutex until Dispose closes it.
        _singleInstanceMutex = new Mutex(true, uniqueName, out firstInstance);

        try
        {
            if (firstInstance)
            {
                _host = new InprocHostFactory().Create<AppProxy>("lorberel-app/initialization");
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
                    // The channel is closed even when the call throws.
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

        // The value is returned even after a CommunicationException or TimeoutException, because
        // both are caught above. A second instance whose forwarding failed still gets false.
        return firstInstance;
    }

    public void Dispose()
    {
        if (_singleInstanceMutex != null)
        {
            // Close is used directly. The mutex is not released first.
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
        [OperationContract(IsOneWay = true)]
        Task InvokeRunningInstance(IList<string> args);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    private class AppProxy : IApplicationProxy
    {
        public async Task InvokeRunningInstance(IList<string> args)
        {
            // Args that arrive before ListenForInvoke has set _app are discarded.
            if (_app != null)
            {
                await _app.InvokeRunningInstance(args.SafeToArray());
            }
        }
    }
}
