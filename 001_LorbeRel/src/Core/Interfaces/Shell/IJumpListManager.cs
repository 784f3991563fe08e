namespace LorbeRel.Core.Interfaces.Shell;

/// <summary>
/// Keeps the taskbar jump list of the app.
/// </summary>
public interface IJumpListManager
{
}
