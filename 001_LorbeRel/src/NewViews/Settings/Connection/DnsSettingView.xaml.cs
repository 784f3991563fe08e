using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings.Connection
{
    public partial class DnsSettingView : UserControl
    {
        /// <summary>
        /// Loads the XAML; DnsHosts is null before this call.
        /// </summary>
        public DnsSettingView()
        {
            InitializeComponent();
        }
    }
}
