/*
 * Wraps an array of per-user proxy entries. The array is stored as passed, not copied.
 */
namespace LorbeRel.Service.Settings.Models;

public class UsersProxyStoreContainer
{
    public UserProxy[] UserProxies { get;  }
        
    public UsersProxyStoreContainer(UserProxy[] userProxies)
    {
        UserProxies = userProxies;
    }
}
