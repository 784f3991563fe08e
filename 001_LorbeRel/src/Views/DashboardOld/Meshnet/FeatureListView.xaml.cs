/*
 * Code-behind for the feature list view; the constructor just loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Meshnet
{
    public partial class FeatureListView : UserControl
    {
        public FeatureListView()
        {
            InitializeComponent();
        }
    }
}
