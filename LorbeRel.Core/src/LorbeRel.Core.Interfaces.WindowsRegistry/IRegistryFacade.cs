/*
 * Declares turning the DNS cache service off and back on.
 */
namespace LorbeRel.Core.Interfaces.WindowsRegistry
{
    public interface IRegistryFacade
    {
        void DisableDnsCacheService();

        void EnableDnsCacheService();
    }
}
