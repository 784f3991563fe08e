namespace LorbeRel.Application.ViewModels.FileSharing;

/// <summary>
/// The key of a group of transfers in the history list.
/// </summary>
public interface ITransferGroup
{
    TransferGroupType Type { get; }
}
