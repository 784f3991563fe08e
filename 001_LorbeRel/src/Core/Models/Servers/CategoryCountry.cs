namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// A category's servers in one country (a virtual location).
/// </summary>
public class CategoryCountry : ServerGroup
{
    public int CategoryId { get; set; }
}
