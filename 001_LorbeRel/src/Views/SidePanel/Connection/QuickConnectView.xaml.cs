/*
 * User control that only loads its markup-defined layout on construction.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel.Connection
{
    public partial class QuickConnectView : UserControl
    {
        public QuickConnectView()
        {
            InitializeComponent();
        }
    }
}
