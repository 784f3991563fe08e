// Stands in for the maker's IPC library (BrareVan.Communication.Pipes.Factory.PipeFactory): local named pipe servers and clients.
using System.Reflection;
using System.Threading;
using BrareVan.Communication.Pipes.Server;
using Microsoft.Extensions.Logging;

namespace BrareVan.Communication.Pipes.Factory
{
    public static class PipeFactory
    {
        public static NamedPipeServer GetPipeServer(ILoggerFactory loggerFactory, PipePublicName name, IServeAny served)
            => new NamedPipeServer(loggerFactory.CreateLogger(typeof(NamedPipeServer)), name, served);

        public static T GetPipeClient<T>(ILoggerFactory loggerFactory, PipePublicName name, CancellationToken token)
            where T : class
        {
            var client = DispatchProxy.Create<T, PipeClientProxy>();
            var proxy = (PipeClientProxy)(object)client;
            proxy.Name = name;
            proxy.Token = token;
            return client;
        }
    }
}
