/*
 * Declares loading and saving the whole ServiceSettings object at once.
 */
using LorbeRel.Service.Settings.Models;

namespace LorbeRel.Service.Settings.Storage
{
    public interface ISettingsStorage
    {
        ServiceSettings Load();

        void Save(ServiceSettings settings);
    }
}
