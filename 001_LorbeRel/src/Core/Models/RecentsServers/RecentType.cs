/*
 * Kinds of target a Recent entry stands for, held in Recent.Type.
 */
namespace LorbeRel.Core.Models.RecentsServers;

public enum RecentType
{
    /// <summary>
    /// Zero value: a Recent whose Type is never set reads as QuickConnect.
    /// </summary>
    QuickConnect,
    Server,
    Country,
    City,
    Category,
    Region,
    SpecialtyGroup,
    StandardGroup,
    Obfuscated,
    Dedicated,
    Meshnet,
    NetworkMesh,
    CountryRecentServer,
    CountryWithGroupRecentServer,
    CountryWithSearchRecentServer,
    CategoryRecentsServer,
    DoubleVpnRecentsServer,
    P2pRecentsServer,
    TorRecentsServer,
    QuickConnectRecent,
    MeshnetServer
}
