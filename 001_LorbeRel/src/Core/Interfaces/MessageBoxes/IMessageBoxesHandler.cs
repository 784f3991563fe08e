namespace LorbeRel.Core.Interfaces.MessageBoxes;

/// <summary>
/// Shows the app's message dialogs.
/// </summary>
public interface IMessageBoxesHandler
{
    /// <summary>
    /// Shows a dialog with a title, a message and one button that closes it.
    /// </summary>
    void ShowOkDialog(string title, string message, string buttonText, bool isTopmost, bool waitForClose);
}
