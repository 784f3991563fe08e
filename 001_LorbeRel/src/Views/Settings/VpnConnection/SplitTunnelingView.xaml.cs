namespace LorbeRel.Views.Settings.VpnConnection;

public partial class SplitTunnelingView
{
}
