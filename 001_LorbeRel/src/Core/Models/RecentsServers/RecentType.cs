namespace LorbeRel.Core.Models.RecentsServers;

public enum RecentType
{
    QuickConnect,
    Server,
    Country,
    City,
    Category
}
