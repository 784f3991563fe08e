// Stands in for the maker's IPC library (BrareVan.Communication.Pipes): one call or answer on a pipe, a line of JSON.
using System.Text.Json;

namespace BrareVan.Communication.Pipes
{
    public sealed class PipeMessage
    {
        public string Method { get; set; }

        public JsonElement[] Arguments { get; set; }

        public JsonElement? Result { get; set; }

        public string Error { get; set; }
    }
}
