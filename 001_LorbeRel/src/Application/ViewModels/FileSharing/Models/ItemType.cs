namespace LorbeRel.Application.ViewModels.FileSharing.Models;

/// <summary>
/// Accepted transfers are always recorded as File in the history.
/// </summary>
public enum ItemType
{
    File,
    Folder
}
