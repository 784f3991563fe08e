// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions): a peer that hides its element and shows only its children to automation.
using System.Windows;
using System.Windows.Automation.Peers;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Automation
{
    public class PassThroughAutomationPeer : FrameworkElementAutomationPeer
    {
        public PassThroughAutomationPeer(FrameworkElement owner)
            : base(owner)
        {
        }

        protected override bool IsControlElementCore() => false;

        protected override bool IsContentElementCore() => false;
    }
}
