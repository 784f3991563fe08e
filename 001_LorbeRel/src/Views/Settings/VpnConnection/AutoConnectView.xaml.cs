namespace LorbeRel.Views.Settings.VpnConnection;

public partial class AutoConnectView
{
}
