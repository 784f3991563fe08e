/*
 * Code-behind for a WPF user control with no logic outside its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Wizard
{
    public partial class FileProtectionWizardView : UserControl
    {
        public FileProtectionWizardView()
        {
            InitializeComponent();
        }
    }
}
