/*
 * User control that does nothing beyond loading its markup-defined layout on construction.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.OnboardingV2.Pages
{
    public partial class DarkWebMonitorView : UserControl
    {
        public DarkWebMonitorView()
        {
            InitializeComponent();
        }
    }
}
