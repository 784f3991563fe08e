/*
 * Reads and writes registry values by full key path, including the root hive, through the static
 * Registry methods.
 */
using LorbeRel.Core.Interfaces.WindowsRegistry;
using Microsoft.Win32;

namespace LorbeRel.Infrastructure.Windows.WindowsRegistry
{
    public class WindowsRegistryManager : IRegistryManager
    {
        public object GetValue(string keyName, string valueName)
        {
            // The result is null both when the value is missing and when the key does not exist.
            return Registry.GetValue(keyName, valueName, null);
        }

        public void SetValue(string keyName, string valueName, object value)
        {
            Registry.SetValue(keyName, valueName, value);
        }
    }
}
