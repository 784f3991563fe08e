/*
 * Code-behind for the never-subscribed status view; it only loads its XAML markup.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class NeverSubscribedStatusView : UserControl
    {
        public NeverSubscribedStatusView()
        {
            InitializeComponent();
        }
    }
}
