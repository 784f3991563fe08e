namespace LorbeRel.Core.Interfaces.Shell;

/// <summary>
/// Opens web addresses in the user's browser.
/// </summary>
public interface IBrowser
{
    /// <summary>
    /// Opens the address when it passes validation.
    /// </summary>
    Task Open(string url);

    /// <summary>
    /// Opens an address the caller already trusts, without validation.
    /// </summary>
    Task OpenTrustedUrl(string url);
}
