/*
 * Repository of user proxies keyed by user security id, stored as a single container in the
 * settings. Every write reads the whole array, changes a copy, and saves a new container. No
 * caching is done here.
 */
namespace LorbeRel.Service.Settings
{
    using System.Collections.Generic;
    using System.Linq;
    using Models;

    public class UserProxyRepository : IUserProxyRepository
    {
        private readonly ISettingsManager _settingsManager;

        public UserProxyRepository(ISettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
        }

        public UserProxy Get(string userSecurityId)
        {
            // SingleOrDefault returns null when no proxy matches and throws if two share the same
            // id.
            return _settingsManager.GetSavedUserProxies().UserProxies.SingleOrDefault(x => x.UserSecurityId == userSecurityId);
        }

        public void SaveOrUpdate(UserProxy item)
        {
            var items = new List<UserProxy>(_settingsManager.GetSavedUserProxies().UserProxies);
            var existingItem = items.SingleOrDefault(x => x.UserSecurityId == item.UserSecurityId);

            if (existingItem != null)
            {
                // Removing the old entry and then appending means an update moves the item to the
                // end of the stored array.
                items.Remove(existingItem);
            }

            items.Add(item);
            _settingsManager.SetSavedUserProxies(new UsersProxyStoreContainer(items.ToArray()));
        }

        public bool Delete(string userSecurityId)
        {
            var items = new List<UserProxy>(_settingsManager.GetSavedUserProxies().UserProxies);
            var existingItem = items.SingleOrDefault(x => x.UserSecurityId == userSecurityId);

            if (existingItem == null)
            {
                // A missing id returns false, and the settings are not written.
                return false;
            }

            items.Remove(existingItem);
            _settingsManager.SetSavedUserProxies(new UsersProxyStoreContainer(items.ToArray()));
            return true;
        }

        public UserProxy[] GetAll()
        {
            return _settingsManager.GetSavedUserProxies().UserProxies;
        }
    }
}
