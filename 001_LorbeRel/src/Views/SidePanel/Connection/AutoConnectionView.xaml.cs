/*
 * User control whose constructor only loads the content defined in its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel.Connection
{
    public partial class AutoConnectionView : UserControl
    {
        public AutoConnectionView()
        {
            InitializeComponent();
        }
    }
}
