namespace LorbeRel.Application.ViewModels.Servers.ServerList.Interfaces
{
    /// <summary>
    /// Something the app can connect to (a country, city, server or group), shown in server lists.
    /// </summary>
    public interface IConnectionTarget
    {
    }
}
