namespace LorbeRel.Core.Models.Tray;

/// <summary>
/// A message the tray icon shows in its balloon.
/// </summary>
public class TrayNotification
{
    public string Title { get; set; }
    public string Content { get; set; }
}
