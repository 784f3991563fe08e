/*
 * User control whose constructor just loads the layout declared in its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel
{
    public partial class SpecialtyServerPopupView : UserControl
    {
        public SpecialtyServerPopupView()
        {
            InitializeComponent();
        }
    }
}
