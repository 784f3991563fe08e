// Stands in for the maker's security UI library (BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.ViewModels): the privacy preferences page (plain screen).
using Caliburn.Micro;

namespace BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.ViewModels
{
    public class PrivacyPreferencesViewModel : Screen
    {
    }
}
