// Stands in for the maker's security UI library (BrareVan.LorbeRel.Security.UI.DataConsent.ViewModels): the data consent settings item (plain screen).
using Caliburn.Micro;

namespace BrareVan.LorbeRel.Security.UI.DataConsent.ViewModels
{
    public class DataConsentSettingsViewModel : Screen
    {
    }
}
