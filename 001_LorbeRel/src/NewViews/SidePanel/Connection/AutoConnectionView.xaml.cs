/*
 * Code-behind that only loads this control's XAML-defined layout.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.SidePanel.Connection
{
    public partial class AutoConnectionView : UserControl
    {
        public AutoConnectionView()
        {
            InitializeComponent();
        }
    }
}
