// Stands in for the maker's IPC library (BrareVan.Communication.Pipes.Server.NamedPipeServer): answers calls on a
// local named pipe by calling the served object's method of the same name (one JSON line in, one out).
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace BrareVan.Communication.Pipes.Server
{
    public sealed class NamedPipeServer
    {
        private readonly ILogger _logger;
        private readonly PipePublicName _name;
        private readonly IServeAny _served;

        public NamedPipeServer(ILogger logger, PipePublicName name, IServeAny served)
        {
            _logger = logger;
            _name = name;
            _served = served;
        }

        public async Task ExecuteAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    using var pipe = new NamedPipeServerStream(_name.Name, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    await pipe.WaitForConnectionAsync(token).ConfigureAwait(false);
                    await Serve(pipe).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Pipe '{Pipe}' call failed", _name);
                }
            }
        }

        private async Task Serve(Stream pipe)
        {
            using var reader = new StreamReader(pipe, leaveOpen: true);
            using var writer = new StreamWriter(pipe, leaveOpen: true) { AutoFlush = true };
            var request = JsonSerializer.Deserialize<PipeMessage>(await reader.ReadLineAsync().ConfigureAwait(false) ?? "{}");
            var answer = new PipeMessage();
            try
            {
                var contracts = _served.GetType().GetInterfaces()
                    .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IServe<>))
                    .Select(i => i.GetGenericArguments()[0]);
                var method = contracts.Select(c => c.GetMethod(request.Method)).First(m => m != null);
                var parameters = method.GetParameters();
                var arguments = parameters.Select((p, i) => request.Arguments[i].Deserialize(p.ParameterType)).ToArray();
                answer.Result = JsonSerializer.SerializeToElement(await Await(method.Invoke(_served, arguments)).ConfigureAwait(false));
            }
            catch (Exception e)
            {
                answer.Error = (e as TargetInvocationException)?.InnerException?.Message ?? e.Message;
            }

            await writer.WriteLineAsync(JsonSerializer.Serialize(answer)).ConfigureAwait(false);
        }

        private static async Task<object> Await(object result)
        {
            switch (result)
            {
                case Task task:
                    await task.ConfigureAwait(false);
                    return task.GetType().IsGenericType ? task.GetType().GetProperty("Result")!.GetValue(task) : null;
                case ValueTask<bool> valueTask:
                    return await valueTask.ConfigureAwait(false);
                default:
                    return result;
            }
        }
    }
}
