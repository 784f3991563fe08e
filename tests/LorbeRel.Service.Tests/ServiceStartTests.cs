using System;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Liberation.ServiceModel.Server;
using Xunit;

namespace LorbeRel.Service.Tests
{
    public class ServiceStartTests
    {
        // IServiceChannelStatusProxy as a plain client sees it (Mono's WCF client cannot call Task operations).
        [ServiceContract(Name = "IServiceChannelStatusProxy")]
        public interface IServiceChannelStatus
        {
            [OperationContract]
            bool IsServiceReady();
        }

        private sealed class StartableService : LorbeRelService
        {
            public void Start() => OnStart(Array.Empty<string>());

            public void End() => OnStop();
        }

        [Fact]
        public void Start_OpensAllFourteenEndpointsOnLocalhost()
        {
            var service = new StartableService();
            service.Start();
            try
            {
                var ports = Enumerable.Range(InprocHostFactory.Port, 14).ToList();
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while (!ports.All(IsListening) && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(200);
                }

                Assert.All(ports, port => Assert.True(IsListening(port), $"nothing listens on {port}"));

                // ServiceChannelStatusManager is the 12th host Service.Start opens.
                var address = $"net.tcp://localhost:{InprocHostFactory.Port + 11}/lorberel-service/ServiceChannelStatusManager";
                var factory = new ChannelFactory<IServiceChannelStatus>(new NetTcpBinding(SecurityMode.None), address);
                Assert.True(factory.CreateChannel().IsServiceReady());
                factory.Close();
            }
            finally
            {
                service.End();
            }
        }

        private static bool IsListening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("localhost", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
