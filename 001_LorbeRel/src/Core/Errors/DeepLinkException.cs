namespace LorbeRel.Core.Errors;

/// <summary>
/// A deep link could not be handled; carries the link without its secrets and the default browser.
/// </summary>
public class DeepLinkException : Exception
{
    public DeepLinkException(string message, string deepLink, string browser)
        : base(message)
    {
        DeepLink = deepLink;
        Browser = browser;
    }

    public string DeepLink { get; }

    public string Browser { get; }
}
