/*
 * Code-behind for the auto-connect setting view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings.Connection
{
    public partial class AutoConnectSettingView : UserControl
    {
        public AutoConnectSettingView()
        {
            InitializeComponent();
        }
    }
}
