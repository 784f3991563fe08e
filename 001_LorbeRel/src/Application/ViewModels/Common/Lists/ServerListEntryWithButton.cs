namespace LorbeRel.Application.ViewModels.Common.Lists;

/// <summary>
/// A server list entry with a button of its own (e.g. connect).
/// </summary>
public class ServerListEntryWithButton
{
    public ServerListEntryWithButton(string name)
    {
        Name = name;
    }

    public string Name { get; }
}
