// Stands in for the maker's IPC library (BrareVan.Communication.Pipes.PipePublicName): the name a pipe is published under.
namespace BrareVan.Communication.Pipes
{
    public readonly struct PipePublicName
    {
        public PipePublicName(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
