/*
 * Meshnet states; Off, not Uninitialized, is the default value.
 */
namespace LorbeRel.Core.Models.Meshnet;

public enum MeshnetState
{
    Off,
    On,
    Uninitialized
}
