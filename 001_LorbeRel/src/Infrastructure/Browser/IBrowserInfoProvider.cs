namespace LorbeRel.Infrastructure.Browser;

/// <summary>
/// Tells which browser opens links.
/// </summary>
public interface IBrowserInfoProvider
{
    string GetDefaultBrowser();
}
