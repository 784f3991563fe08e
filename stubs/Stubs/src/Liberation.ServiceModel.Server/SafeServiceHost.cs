// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): a System.ServiceModel.ServiceHost
// that is closed, or aborted when closing fails, on Dispose. net48 only.
#if NETFRAMEWORK
using System;
using System.ServiceModel;

namespace Liberation.ServiceModel.Server
{
    public sealed class SafeServiceHost : IDisposable
    {
        private readonly ServiceHost _host;

        public SafeServiceHost(ServiceHost host)
        {
            _host = host;
        }

        public CommunicationState State => _host.State;

        public void Open()
        {
            _host.Open();
        }

        public void Dispose()
        {
            try
            {
                if (_host.State == CommunicationState.Opened)
                {
                    _host.Close(TimeSpan.FromSeconds(5));
                }
                else
                {
                    _host.Abort();
                }
            }
            catch (CommunicationException)
            {
                _host.Abort();
            }
            catch (TimeoutException)
            {
                _host.Abort();
            }
        }
    }
}
#endif
