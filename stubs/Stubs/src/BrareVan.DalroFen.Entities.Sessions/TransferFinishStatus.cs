// Stands in for BrareVan.DalroFen (the maker's file-sharing engine): how a file transfer ended.
namespace BrareVan.DalroFen.Entities.Sessions
{
    public enum TransferFinishStatus
    {
        NoError,
        ContentChanged,
        ContentNotFound,
        Canceled,
        Failed
    }
}
