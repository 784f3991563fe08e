/*
 * Code-behind that only loads this view's XAML markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard
{
    public partial class DashboardOldContainerView : UserControl
    {
        public DashboardOldContainerView()
        {
            InitializeComponent();
        }
    }
}
