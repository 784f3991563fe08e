/*
 * Code-behind for the pause-connection popup view; it only loads its XAML when constructed.
 */
using System.Windows;
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class PauseConnectionPopupView : UserControl
    {
        public PauseConnectionPopupView()
        {
            InitializeComponent();
        }
    }
}
