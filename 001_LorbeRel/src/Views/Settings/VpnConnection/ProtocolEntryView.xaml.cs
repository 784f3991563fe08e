/*
 * Code-behind that loads the XAML content and returns a PassThroughAutomationPeer whenever UI
 * automation asks for this control's peer.
 */
using System.Windows.Automation.Peers;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Automation;

namespace LorbeRel.Views.Settings.VpnConnection;

public partial class ProtocolEntryView
{
    public ProtocolEntryView()
    {
        InitializeComponent();
    }

    protected override AutomationPeer OnCreateAutomationPeer() => new PassThroughAutomationPeer(this);
}
