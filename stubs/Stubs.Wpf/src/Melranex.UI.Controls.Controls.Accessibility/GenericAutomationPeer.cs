// Stands in for the maker's UI controls library (Melranex.UI.Controls): an automation peer for any element, exposing its children's peers.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

namespace Melranex.UI.Controls.Controls.Accessibility
{
    public class GenericAutomationPeer : UIElementAutomationPeer
    {
        public GenericAutomationPeer(UIElement owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The peers of the visual children of the element, in order.
        /// </summary>
        public static List<AutomationPeer> GetChildPeers(UIElement element)
        {
            var peers = new List<AutomationPeer>();
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                if (VisualTreeHelper.GetChild(element, i) is UIElement child && CreatePeerForElement(child) is AutomationPeer peer)
                {
                    peers.Add(peer);
                }
            }

            return peers;
        }

        protected override List<AutomationPeer> GetChildrenCore() => GetChildPeers(Owner);
    }
}
