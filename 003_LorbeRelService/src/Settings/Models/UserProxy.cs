/*
 * Proxy state for one user, identified by a security identifier string.
 */
namespace LorbeRel.Service.Settings.Models;

public class UserProxy
{
    public string UserSecurityId { get; set; }
    
    public bool ProxyEnabled { get; set; }
    
    public string ProxyServer { get; set; }
}
