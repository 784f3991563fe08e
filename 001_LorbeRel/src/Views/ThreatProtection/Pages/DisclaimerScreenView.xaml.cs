/*
 * Code-behind for a XAML user control that only loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.ThreatProtection.Pages
{
    public partial class DisclaimerScreenView : UserControl
    {
        public DisclaimerScreenView()
        {
            InitializeComponent();
        }
    }
}
