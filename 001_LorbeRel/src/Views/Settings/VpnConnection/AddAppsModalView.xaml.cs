using BrareVan.UI.Aurora.Controls.Controls.Layout;

namespace LorbeRel.Views.Settings.VpnConnection;

public partial class AddAppsModalView : Modal
{
}
