/*
 * Code-behind of a view that only loads its content from XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard
{
    public partial class StatisticsGroupTitleView : UserControl
    {
        public StatisticsGroupTitleView()
        {
            InitializeComponent();
        }
    }
}
