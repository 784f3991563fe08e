/*
 * Code-behind for a settings view derived from ChildWindow; it only loads its XAML when
 * constructed.
 */
using LorbeRelControls.Windows;

namespace LorbeRel.Views.ThreatProtection.BlockableCategoriesSettings
{
    public partial class ThreatProtectionSettingsView : ChildWindow
    {
        public ThreatProtectionSettingsView()
        {
            InitializeComponent();
        }
    }
}
