namespace LorbeRel.Core.Interfaces.Application;

/// <summary>
/// Decides whether an address may be opened.
/// </summary>
public interface IUrlValidator
{
    Task<bool> ValidateUrl(string url);
}
