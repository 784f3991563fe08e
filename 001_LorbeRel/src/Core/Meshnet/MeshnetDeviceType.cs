/*
 * Platforms a meshnet peer device runs; Unknown comes first, so it is the default value.
 */
namespace LorbeRel.Core.Meshnet;

public enum MeshnetDeviceType
{
    Unknown,
    Windows,
    MacOs,
    Linux,
    Android,
    Ios
}
