/*
 * Declares the running application's version as a string property.
 */
namespace LorbeRel.Core.Interfaces.Updates
{
    public interface ICurrentAppVersionProvider
    {
        string AppVersion { get; }
    }
}
