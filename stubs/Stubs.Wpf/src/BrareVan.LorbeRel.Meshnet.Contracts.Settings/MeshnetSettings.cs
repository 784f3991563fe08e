// Stands in for the maker's meshnet module's settings (BrareVan.LorbeRel.Meshnet.Contracts.Settings.MeshnetSettings).
namespace BrareVan.LorbeRel.Meshnet.Contracts.Settings
{
    public class MeshnetSettings
    {
    }
}
