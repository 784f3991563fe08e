/*
 * Code-behind that only loads the disclaimer view's XAML by calling InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.FeatureDisclaimer
{
    public partial class UnifiedSearchFeatureDisclaimerView : UserControl
    {
        public UnifiedSearchFeatureDisclaimerView()
        {
            InitializeComponent();
        }
    }
}
