// Stands in for the maker's meshnet module's user config (the "meshnet" settings store) (BrareVan.LorbeRel.Meshnet.Contracts.Settings.MeshnetUserConfig).
namespace BrareVan.LorbeRel.Meshnet.Contracts.Settings
{
    public class MeshnetUserConfig
    {
    }
}
