/*
 * Code-behind for the specific-location modal, a Modal whose content is loaded from XAML.
 */
using BrareVan.UI.Aurora.Controls.Controls.Layout;

namespace LorbeRel.Views.Settings.VpnConnection.SpecificLocation
{
    public partial class SpecificLocationModalView : Modal
    {
        public SpecificLocationModalView()
        {
            InitializeComponent();
        }
    }
}
