/*
 * Code-behind for the preferred location setting view; it only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection
{
    public partial class PreferredLocationSettingView : UserControl
    {
        public PreferredLocationSettingView()
        {
            InitializeComponent();
        }
    }
}
