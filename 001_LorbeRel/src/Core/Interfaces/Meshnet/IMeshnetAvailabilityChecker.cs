/*
 * Answers whether meshnet is shown synchronously, and whether it is available asynchronously.
 */
namespace LorbeRel.Core.Interfaces.Meshnet;

public interface IMeshnetAvailabilityChecker
{
    bool ShouldMeshnetBeShown();
    Task<bool> IsAvailable();
}
