// Stands in for the maker's authentication module's login feature config (BrareVan.LorbeRel.Security.Authentication.Login.ViewModels.LoginFeatureConfig).
namespace BrareVan.LorbeRel.Security.Authentication.Login.ViewModels
{
    public class LoginFeatureConfig
    {
    }
}
