/*
 * Code-behind that only loads this user control's XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DarkWebMonitor.Tabs
{
    public partial class LeaksView : UserControl
    {
        public LeaksView()
        {
            InitializeComponent();
        }
    }
}
