/*
 * Declares storage of UserProxy entries keyed by a user's security id: get, save-or-update, delete
 * returning a bool, and list all.
 */
using LorbeRel.Service.Settings.Models;

namespace LorbeRel.Service.Settings
{
    public interface IUserProxyRepository
    {
        UserProxy Get(string userSecurityId);

        void SaveOrUpdate(UserProxy item);

        bool Delete(string userSecurityId);

        UserProxy[] GetAll();
    }
}
