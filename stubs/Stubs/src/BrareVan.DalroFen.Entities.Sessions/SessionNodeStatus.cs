// Stands in for BrareVan.DalroFen (the maker's file-sharing engine): the state of one file or folder of a transfer.
namespace BrareVan.DalroFen.Entities.Sessions
{
    public enum SessionNodeStatus
    {
        Pending,
        InProgress,
        Completed,
        Canceled,
        Failed,
        RejectedByPeer,
        RejectedByUser,
        RejectedByReceiver
    }
}
