using BrareVan.DalroFen.Entities.Sessions;

namespace LorbeRel.Application.ViewModels.FileSharing.Models;

/// <summary>
/// A file or folder of a meshnet file transfer, with its status; a folder holds its children.
/// </summary>
public class TransferableItemModel
{
    public string Name { get; init; } = string.Empty;

    public ItemType ItemType { get; init; }

    public long Size { get; init; }

    public SessionNodeStatus TransferStatus { get; set; }

    public IReadOnlyList<TransferableItemModel> Children { get; init; } = [];

    public int FilesCount => ItemType == ItemType.File ? 1 : Children.Sum(child => child.FilesCount);
}
