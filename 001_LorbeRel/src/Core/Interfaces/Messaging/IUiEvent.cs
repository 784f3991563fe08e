namespace LorbeRel.Core.Interfaces.Messaging;

/// <summary>
/// An event whose handlers touch the UI.
/// </summary>
public interface IUiEvent : IBaseEvent
{
}
