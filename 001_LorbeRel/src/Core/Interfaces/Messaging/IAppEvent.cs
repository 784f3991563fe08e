namespace LorbeRel.Core.Interfaces.Messaging;

/// <summary>
/// Marks a handler of the app's events that lives as long as the app.
/// </summary>
public interface IAppEvent
{
}
