namespace LorbeRel.Application.Core.ViewModels.Servers;

/// <summary>
/// An entry of the servers popup that counts as a choice (a server or region), unlike a separator.
/// </summary>
public interface ICountableItem
{
    bool IsCountable { get; }
}
