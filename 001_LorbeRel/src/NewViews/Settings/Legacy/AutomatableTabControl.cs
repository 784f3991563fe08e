/*
 * Makes a tab control report a GenericAutomationPeer to UI Automation instead of its default peer.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using LorbeRelControls.UIAutomation;
namespace LorbeRel.NewViews.Settings.Legacy;
public class AutomatableTabControl : TabControl
{
	protected override AutomationPeer OnCreateAutomationPeer()
	{
		return new GenericAutomationPeer(this);
	}
}
