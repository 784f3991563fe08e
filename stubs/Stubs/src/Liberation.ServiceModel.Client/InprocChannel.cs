// Stand-in for Liberation.ServiceModel.Client (the maker's IPC client): a channel InprocChannelFactory opened, its
// proxy and its close (an abort when closing fails).
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Liberation.ServiceModel.Client
{
    public sealed class InprocChannel<T>
        where T : class
    {
        private readonly ChannelFactory<T> _factory;

        public InprocChannel(ChannelFactory<T> factory)
        {
            _factory = factory;
            Proxy = factory.CreateChannel();
        }

        public T Proxy { get; }

        public async Task CloseAsync()
        {
            try
            {
                await Task.Factory.FromAsync(_factory.BeginClose, _factory.EndClose, null);
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
            {
                _factory.Abort();
            }
        }
    }
}
