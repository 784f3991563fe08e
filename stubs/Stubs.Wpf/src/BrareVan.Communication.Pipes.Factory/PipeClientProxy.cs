// Stands in for the maker's IPC library (BrareVan.Communication.Pipes.Factory): a client of contract T whose calls
// go as JSON lines over a local named pipe to the NamedPipeServer serving T.
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.Communication.Pipes.Factory
{
    public class PipeClientProxy : DispatchProxy
    {
        private static readonly MethodInfo _callTyped = typeof(PipeClientProxy).GetMethod(nameof(CallTyped), BindingFlags.NonPublic | BindingFlags.Instance);

        internal PipePublicName Name { get; set; }

        internal CancellationToken Token { get; set; }

        internal TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds(5);

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var returnType = targetMethod.ReturnType;
            if (returnType == typeof(Task))
            {
                return Call(targetMethod, args);
            }

            if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
            {
                return _callTyped.MakeGenericMethod(returnType.GetGenericArguments()[0]).Invoke(this, new object[] { targetMethod, args });
            }

            var answer = Call(targetMethod, args).GetAwaiter().GetResult();
            return answer?.Deserialize(returnType);
        }

        private async Task<TResult> CallTyped<TResult>(MethodInfo method, object[] args)
        {
            var answer = await Call(method, args).ConfigureAwait(false);
            return answer.HasValue ? answer.Value.Deserialize<TResult>() : default;
        }

        private async Task<JsonElement?> Call(MethodInfo method, object[] args)
        {
            using var pipe = new NamedPipeClientStream(".", Name.Name, PipeDirection.InOut, PipeOptions.Asynchronous);
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(Token);
            timeout.CancelAfter(ConnectTimeout);
            await pipe.ConnectAsync(timeout.Token).ConfigureAwait(false);
            using var writer = new StreamWriter(pipe, leaveOpen: true) { AutoFlush = true };
            using var reader = new StreamReader(pipe, leaveOpen: true);
            var request = new PipeMessage
            {
                Method = method.Name,
                Arguments = method.GetParameters().Select((p, i) => JsonSerializer.SerializeToElement(args[i], p.ParameterType)).ToArray()
            };
            await writer.WriteLineAsync(JsonSerializer.Serialize(request)).ConfigureAwait(false);
            var answer = JsonSerializer.Deserialize<PipeMessage>(await reader.ReadLineAsync(Token).ConfigureAwait(false) ?? "{}");
            if (answer.Error != null)
            {
                throw new IOException($"Pipe call {method.Name} failed: {answer.Error}");
            }

            return answer.Result;
        }
    }
}
