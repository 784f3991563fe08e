/*
 * Tab control whose UI Automation peer is a GenericAutomationPeer built on the control itself, in
 * place of the stock tab peer.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using LorbeRelControls.UIAutomation;

namespace LorbeRel.Views.Settings.Legacy
{
    public class AutomatableTabControl : TabControl
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new GenericAutomationPeer(this);
        }
    }
}
