/*
 * User control whose constructor only loads its markup-declared layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel
{
    public partial class ServersView : UserControl
    {
        public ServersView()
        {
            InitializeComponent();
        }
    }
}
