/*
 * Code-behind for the settings tab view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings
{
    public partial class SettingsTabView : UserControl
    {
        public SettingsTabView()
        {
            InitializeComponent();
        }
    }
}
