// Stands in for the maker's security UI module's settings (BrareVan.LorbeRel.Security.UI.Models.SecuritySettings).
namespace BrareVan.LorbeRel.Security.UI.Models
{
    public class SecuritySettings
    {
    }
}
