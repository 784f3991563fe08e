/*
 * WPF user control code-behind that defers all content to its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Wizard
{
    public partial class WebProtectionWizardView : UserControl
    {
        public WebProtectionWizardView()
        {
            InitializeComponent();
        }
    }
}
