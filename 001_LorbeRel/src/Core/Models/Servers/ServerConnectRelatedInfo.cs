namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// The part of a server's description a connection needs.
/// </summary>
public class ServerConnectRelatedInfo
{
    public string Name { get; set; }
    public string Hostname { get; set; }
    public string Ip { get; set; }
}
