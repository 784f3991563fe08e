/*
 * Code-behind for this disclaimer view, which only loads its XAML markup via InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.FeatureDisclaimer
{
    public partial class StatisticsInFocusFeatureDisclaimerView : UserControl
    {
        public StatisticsInFocusFeatureDisclaimerView()
        {
            InitializeComponent();
        }
    }
}
