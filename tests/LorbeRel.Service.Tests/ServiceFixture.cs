/*
 * Runs the real service in this process for the "service" collection. The constructor deletes the
 * stored settings, remote config and template files so the start sees a new install. It then
 * routes NLog into an in-memory target, starts a local HttpListener answered by Serve on a
 * background task, and only then starts the service, which fetches its templates from that server
 * at start. Tests reach the service through Channel and DuplexChannel, which look up each
 * endpoint's address in the service's container and wrap Task-returning operations with TaskReply,
 * or reach its objects directly through Container.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Liberation.ServiceModel.Server;
using LorbeRel.Service.Application;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorbeRel.Service.Tests
{
    /// <summary>
    /// Starts the service once through its own start (OnStart) on a fresh settings file, opens client channels to its
    /// endpoints, and serves on this machine what the settings point at (remote config, templates, help desk).
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// The stylesheet prints three text lines: "client", "proto" with the technology
        /// identifier, and "remote" with the first IP's address. The xor variant served from Files
        /// changes only the first line.
        /// </summary>
        public const string Template = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
            "<xsl:output method='text'/><xsl:template match='/config'>client\nproto <xsl:value-of select='technology/@identifier'/>" +
            "\nremote <xsl:value-of select='ips/ip/@address'/>\n</xsl:template></xsl:stylesheet>";

        private readonly TestableService _service = new TestableService();
        private readonly HttpListener _server = new HttpListener();

        public ServiceFixture()
        {
            var data = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            foreach (var file in new[] { AppConfig.ServiceConfigPath, Path.Combine(data, "LorbeRel", "remote.json"),
                         Path.Combine(data, "LorbeRel\\configs\\templates\\template.xslt"), Path.Combine(data, "LorbeRel\\configs\\templates\\xor_template.xslt") })
            {
                File.Delete(file);
            }

            // Log is built by its property initializer before this constructor body runs.
            // Reconfiguring makes loggers that already exist write to it as well.
            NLog.LogManager.Configuration.AddRuleForAllLevels(Log);
            NLog.LogManager.ReconfigExistingLoggers();
            _server.Prefixes.Add("http://localhost:48660/");
            _server.Start();
            // Serve runs unawaited on the thread pool and keeps looping until the listener closes.
            Task.Run(Serve);
            Start();
        }

        /// <summary>The files served, by path.</summary>
        public IDictionary<string, string> Files { get; } = new ConcurrentDictionary<string, string>
        {
            ["/configs/remote.json"] = "{\"testKey\": \"remote value\"}",
            ["/configs/templates/ovpn/1.0/template.xslt"] = Template,
            ["/configs/templates/ovpn_xor/1.0/template.xslt"] = Template.Replace("client", "client xor"),
        };

        /// <summary>Each request's method, path and body.</summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// Reads the service's private container by reflection on every call, so after a restart it
        /// returns the new container; the RestartManager test polls it for exactly that.
        /// </summary>
        public IContainer Container =>
            (IContainer)typeof(LorbeRelService).GetField("_container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_service);

        /// <summary>
        /// Uses plain NetTcp without security, at the address the service's host factory registered
        /// for that endpoint name.
        /// </summary>
        public T Channel<T>(string endpoint) => Open(new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), Address(endpoint)));

        /// <summary>
        /// The callback object, wrapped in an InstanceContext, receives the calls the service makes
        /// back over the channel.
        /// </summary>
        public T DuplexChannel<T>(object callback, string endpoint) =>
            Open(new DuplexChannelFactory<T>(new InstanceContext(callback), new NetTcpBinding(SecurityMode.None), Address(endpoint)));

        /// <summary>
        /// Stops the service and starts it again (a new container over the same settings file).
        /// </summary>
        public void Restart()
        {
            _service.Stop();
            Start();
        }

        public void Dispose()
        {
            // Closing the listener ends Serve's loop.
            _service.Stop();
            _server.Close();
        }

        /// <summary>
        /// Answers GETs from Files, and the help desk's upload and ticket requests as a help desk server would.
        /// </summary>
        private async Task Serve()
        {
            // Requests are handled one at a time, in the order they arrive.
            while (_server.IsListening)
            {
                var context = await _server.GetContextAsync();
                var path = context.Request.Url.AbsolutePath;
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    // Each request is recorded as method, path and body separated by spaces, so a
                    // GET with no body ends in a space, which the tests match.
                    Requests.Enqueue($"{context.Request.HttpMethod} {path} {await reader.ReadToEndAsync()}");
                }

                // The status is 200 when the path is in Files or under /helpdesk/, and 404
                // otherwise; TryGetValue leaves body null for a path it does not find.
                context.Response.StatusCode = Files.TryGetValue(path, out body) || path.StartsWith("/helpdesk/") ? 200 : 404;
                // The help desk's upload and request paths get fixed JSON replies. Any other path
                // gets its file's text, or an empty body when it has none: GET of a missing path
                // answers 404 with no content.
                body = path.EndsWith("uploads.json") ? "{\"upload\": {\"token\": \"token1\"}}" : path.EndsWith("requests.json") ? "{\"request\": {\"id\": 7}}" : body ?? "";
                var bytes = System.Text.Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The service's log lines since the fixture started.</summary>
        public NLog.Targets.MemoryTarget Log { get; } = new NLog.Targets.MemoryTarget("tests") { Layout = "${logger} ${message} ${exception:format=type}" };

        /// <summary>
        /// Waits until the service's last endpoint listens.
        /// </summary>
        public void WaitUntilReady()
        {
            // Polls every 100 ms up to 300 times, about 30 seconds, then returns whether or not
            // the service is ready; it doesn't throw.
            for (var i = 0; i < 300 && !ServiceReady(); i++)
            {
                Thread.Sleep(100);
            }
        }

        private void Start()
        {
            _service.Start();
            WaitUntilReady();
        }

        private bool ServiceReady()
        {
            try
            {
                // Ready means a TCP connect to the UserProxyManager port succeeds. Any exception
                // counts as not ready, including the one raised while the container does not exist
                // yet.
                using (new System.Net.Sockets.TcpClient("localhost", Address("UserProxyManager").Uri.Port))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The address is looked up in the current container each time, so channels opened after a
        /// restart follow whatever addresses the new host registered.
        /// </summary>
        private EndpointAddress Address(string endpoint) => new EndpointAddress(Container.Resolve<InprocHostFactory>().Addresses[endpoint]);

        /// <summary>
        /// Mono's WCF client cannot call Task operations: the reply is read as T and handed back as a finished Task.
        /// </summary>
        private static T Open<T>(ChannelFactory<T> factory)
        {
            // Each operation's return type is read before TaskOperationBehavior.Apply runs. A
            // Task<bool> operation gets TaskReply(bool); a plain Task gets TaskReply(null).
            foreach (var operation in factory.Endpoint.Contract.Operations)
            {
                var returnType = operation.SyncMethod?.ReturnType;
                TaskOperationBehavior.Apply(operation);
                if (returnType != null && typeof(Task).IsAssignableFrom(returnType))
                {
                    operation.Behaviors.Add(new TaskReply(returnType.IsGenericType ? returnType.GetGenericArguments()[0] : null));
                }
            }

            return factory.CreateChannel();
        }

        private sealed class TaskReply : IOperationBehavior, IClientMessageFormatter
        {
            private readonly Type _result;
            private IClientMessageFormatter _inner;

            public TaskReply(Type result) => _result = result;

            public void ApplyClientBehavior(OperationDescription operation, ClientOperation client)
            {
                _inner = client.Formatter;
                client.Formatter = this;
            }

            /// <summary>
            /// Requests are encoded unchanged by the formatter it replaced.
            /// </summary>
            public Message SerializeRequest(MessageVersion version, object[] parameters) => _inner.SerializeRequest(version, parameters);

            public object DeserializeReply(Message message, object[] parameters)
            {
                // The inner formatter decodes the reply, which is then wrapped. With no result
                // type it becomes a completed Task. Otherwise Task.FromResult is built for the
                // runtime type by reflection, since T is known only at run time.
                var reply = _inner.DeserializeReply(message, parameters);
                return _result == null
                    ? Task.CompletedTask
                    : typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(_result).Invoke(null, new[] { reply });
            }

            /// <summary>
            /// Only the client side changes; the remaining behavior hooks do nothing.
            /// </summary>
            public void AddBindingParameters(OperationDescription operation, BindingParameterCollection parameters)
            {
            }

            public void ApplyDispatchBehavior(OperationDescription operation, DispatchOperation dispatch)
            {
            }

            public void Validate(OperationDescription operation)
            {
            }
        }

        /// <summary>
        /// Exposes the service's protected start and stop. Start passes no arguments, and Stop
        /// hides the base Stop with new.
        /// </summary>
        private sealed class TestableService : LorbeRelService
        {
            public void Start() => OnStart(Array.Empty<string>());

            public new void Stop() => OnStop();
        }
    }

    /// <summary>
    /// xUnit creates one ServiceFixture for every class marked Collection("service") and disposes
    /// it after the last of them has run.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
