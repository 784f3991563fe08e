using System.Windows.Controls;

namespace LorbeRel.Views.Settings.VpnConnection;

public partial class ProtocolView : UserControl
{
}
