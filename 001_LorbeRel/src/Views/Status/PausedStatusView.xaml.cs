/*
 * Code-behind for the paused status view; it only loads its XAML.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class PausedStatusView : UserControl
    {
        public PausedStatusView()
        {
            InitializeComponent();
        }
    }
}
