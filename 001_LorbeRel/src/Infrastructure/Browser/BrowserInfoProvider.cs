using Microsoft.Win32;

namespace LorbeRel.Infrastructure.Browser;

/// <summary>
/// The browser Windows opens https links with: the user's choice for the https scheme ("unknown" where it can't be read).
/// </summary>
public class BrowserInfoProvider : IBrowserInfoProvider
{
    public string GetDefaultBrowser()
    {
        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoice");
            return key?.GetValue("ProgId") as string ?? "unknown";
        }
        catch (Exception)
        {
            return "unknown";
        }
    }
}
