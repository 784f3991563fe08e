/*
 * User control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Meshnet;

public partial class FeatureListView : UserControl
{
    public FeatureListView()
    {
        InitializeComponent();
    }
}
