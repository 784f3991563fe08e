/*
 * Code-behind that only loads this user control's XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DarkWebMonitor
{
    public partial class EnabledView : UserControl
    {
        public EnabledView()
        {
            InitializeComponent();
        }
    }
}
