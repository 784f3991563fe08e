/*
 * Code-behind for a WPF user control; the constructor loads the XAML that supplies all of its
 * content.
 */
using LorbeRelControls.Buttons;
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Wizard
{
    /// <summary>
    /// Interaction logic for AutoConnectWizardView.xaml
    /// </summary>
    public partial class AutoConnectWizardView : UserControl
    {
        public AutoConnectWizardView()
        {
            InitializeComponent();
        }
    }
}
