// Stands in for the maker's IPC library (BrareVan.Communication.Pipes.IServe<T>): the served contract T.
namespace BrareVan.Communication.Pipes
{
    public interface IServe<T> : IServeAny
    {
    }
}
