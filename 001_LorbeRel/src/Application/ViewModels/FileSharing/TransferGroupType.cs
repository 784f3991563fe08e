namespace LorbeRel.Application.ViewModels.FileSharing;

/// <summary>
/// Declared order sets the values: Pending 0, InProgress 1, Completed 2.
/// </summary>
public enum TransferGroupType
{
    Pending,
    InProgress,
    Completed
}
