/*
 * Switches the Dnscache service between automatic and disabled start by writing its Start value
 * through the injected registry manager. The new start type takes effect when the service next
 * starts.
 */
using LorbeRel.Core.Interfaces.WindowsRegistry;

namespace LorbeRel.Infrastructure.Windows.WindowsRegistry
{
    public class WindowsRegistryFacade : IRegistryFacade
    {
        private const string DnsCacheServiceKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\Dnscache";
        /// <summary>
        /// These are Windows service Start codes: 2 starts the service automatically at boot, and 4
        /// disables it.
        /// </summary>
        private const int ServiceStartAutomatic = 2;
        private const int ServiceStartDisabled = 4;
        private readonly IRegistryManager _registryManager;

        public WindowsRegistryFacade(IRegistryManager registryManager)
        {
            _registryManager = registryManager;
        }

        public void DisableDnsCacheService()
        {
            _registryManager.SetValue(DnsCacheServiceKey, "Start", ServiceStartDisabled);
        }

        public void EnableDnsCacheService()
        {
            _registryManager.SetValue(DnsCacheServiceKey, "Start", ServiceStartAutomatic);
        }
    }
}
