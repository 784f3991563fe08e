namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// A category's servers in one city (a virtual location).
/// </summary>
public class CategoryCity : ServerGroup
{
    public int CategoryId { get; set; }
    public string CountryName { get; set; }
}
