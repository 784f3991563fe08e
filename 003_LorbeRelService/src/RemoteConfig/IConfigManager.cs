/*
 * Declares an asynchronous lookup of a configuration value by key, with a fallback default.
 */
using System.Threading.Tasks;

namespace LorbeRel.Service.RemoteConfig
{
    public interface IConfigManager
    {
        Task<string> GetValue(string key, string defaultValue);
    }
}
