using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Shell;

/// <summary>
/// Asks the shell to open the address in the default browser.
/// </summary>
public class ShowBrowserMessage : IUiEvent
{
    public ShowBrowserMessage(string url)
    {
        Url = url;
    }

    public string Url { get; }
}
