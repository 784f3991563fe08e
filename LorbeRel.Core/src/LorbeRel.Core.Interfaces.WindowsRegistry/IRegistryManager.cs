/*
 * Declares reading and writing a registry value by key name and value name.
 */
namespace LorbeRel.Core.Interfaces.WindowsRegistry
{
    public interface IRegistryManager
    {
        object GetValue(string keyName, string valueName);

        void SetValue(string keyName, string valueName, object value);
    }
}
