/*
 * Automation peer for AutoConnectDropDown. It reports a custom localized type name when the owner
 * has one and exposes each item through a button-typed item peer. It also appends the extra peers
 * returned by GenericAutomationPeer.GetChildPeers to the base children.
 */
using System.Collections.Generic;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Accessibility;

namespace LorbeRel.Views.Settings.Connection.Controls
{
    public class AutoConnectDropDownAutomationPeer : ComboBoxAutomationPeer
    {
        public AutoConnectDropDownAutomationPeer(ComboBox owner)
            : base(owner)
        {
        }

        protected override string GetLocalizedControlTypeCore()
        {
            // The base ComboBox type name, or an empty string if that is null, is the fallback
            // when no custom name is set.
            return ExtendedAutomationProperties.GetCustomLocalizedTypeNameWithFallback(
                Owner,
                base.GetLocalizedControlTypeCore() ?? string.Empty);
        }

        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            return new AutoConnectDropDownButtonAutomationPeer(item, this);
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var children = base.GetChildrenCore();

            // When the base returns null, nothing is appended and an empty list is returned, so
            // callers never receive null.
            children?.AddRange(GenericAutomationPeer.GetChildPeers(Owner));
            if (children is null)
            {
                children = new List<AutomationPeer>(0);
            }

            return children;
        }
    }
}
