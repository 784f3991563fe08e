/*
 * Code-behind that loads the row's XAML content and supplies a PassThroughAutomationPeer in place
 * of the default UserControl automation peer.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Automation;

namespace LorbeRel.Views.Settings.VpnConnection;

public partial class AutoConnectEntryView : UserControl
{
    public AutoConnectEntryView()
    {
        InitializeComponent();
    }

    protected override AutomationPeer OnCreateAutomationPeer() => new PassThroughAutomationPeer(this);
}
