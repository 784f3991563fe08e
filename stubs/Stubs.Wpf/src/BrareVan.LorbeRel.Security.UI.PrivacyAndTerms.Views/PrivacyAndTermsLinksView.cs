// Stands in for the maker's security UI library (BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.Views): the privacy and terms links of the settings (plain user control).
using System.Windows.Controls;

namespace BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.Views
{
    public class PrivacyAndTermsLinksView : UserControl
    {
    }
}
