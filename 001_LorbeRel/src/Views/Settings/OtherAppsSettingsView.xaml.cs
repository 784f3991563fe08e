namespace LorbeRel.Views.Settings
{
    using System.Windows.Controls;

    public partial class OtherAppsSettingsView : UserControl
    {
        public OtherAppsSettingsView()
        {
            // InitializeComponent must run first so XAML-named elements exist before any use.
            this.InitializeComponent();
        }
    }
}
