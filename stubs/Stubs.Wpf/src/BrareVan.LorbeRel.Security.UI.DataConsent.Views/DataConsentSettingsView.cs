// Stands in for the maker's security UI library (BrareVan.LorbeRel.Security.UI.DataConsent.Views): the data consent settings item (plain user control).
using System.Windows.Controls;

namespace BrareVan.LorbeRel.Security.UI.DataConsent.Views
{
    public class DataConsentSettingsView : UserControl
    {
    }
}
