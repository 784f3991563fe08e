// Stands in for the maker's security UI library (BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.ViewModels): the privacy and terms links of the settings (plain screen).
using Caliburn.Micro;

namespace BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.ViewModels
{
    public class PrivacyAndTermsLinksViewModel : Screen
    {
    }
}
