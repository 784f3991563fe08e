/*
 * Kinds of target a connection is made to; QuickConnect is the default value.
 */
namespace LorbeRel.Core.Models;

public enum ConnectionType
{
    QuickConnect,
    Server,
    Country,
    City,
    CountryVirtualLocation,
    CityVirtualLocation,
    RecommendedServers,
    MeshDevice,
    Recent,
    Fastest,
    SpecialServer,
    Meshnet,
    Reconfigured
}
