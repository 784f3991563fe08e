namespace LorbeRel.Core.Interfaces.NotificationCenter;

/// <summary>
/// Shows notifications in the app's own toast windows.
/// </summary>
public interface ICustomNotificationManager : INotificationManager
{
}
