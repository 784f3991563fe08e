/*
 * Code-behind for the auto-connect setting user control, whose constructor loads the XAML markup
 * that defines its layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection
{
    /// <summary>
    /// Interaction logic for AutoConnectSettingView.xaml
    /// </summary>
    public partial class AutoConnectSettingView : UserControl
    {
        public AutoConnectSettingView()
        {
            InitializeComponent();
        }
    }
}
