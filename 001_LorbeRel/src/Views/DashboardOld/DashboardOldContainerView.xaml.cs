/*
 * Code-behind whose constructor only loads the container view's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld
{
    public partial class DashboardOldContainerView : UserControl
    {
        public DashboardOldContainerView()
        {
            InitializeComponent();
        }
    }
}
