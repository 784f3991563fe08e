/*
 * Code-behind for the web activity list view; it only loads its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.ThreatProtection.ActivityList
{
    public partial class WebActivityView : UserControl
    {
        public WebActivityView()
        {
            InitializeComponent();
        }
    }
}
