// Stands in for the maker's IPC library (BrareVan.Communication.Pipes.IServeAny): marks an object a pipe server hands calls to.
namespace BrareVan.Communication.Pipes
{
    public interface IServeAny
    {
    }
}
