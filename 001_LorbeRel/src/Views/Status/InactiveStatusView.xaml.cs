/*
 * Code-behind for the inactive status view; it only loads its XAML.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class InactiveStatusView : UserControl
    {
        public InactiveStatusView()
        {
            InitializeComponent();
        }
    }
}
