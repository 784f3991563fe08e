namespace LorbeRel.Application.ViewModels.Meshnet.Models;

/// <summary>
/// A device row of the meshnet lists; an empty model stands for the list's info row.
/// </summary>
public class MeshnetDeviceModel
{
    public bool IsEmpty { get; init; }

    public string Name { get; init; }
}
