/*
 * Swaps the automation peers of a control's TextBlock children for a nested peer that reports the
 * Text control type and the class name "TextBlock". GetChildrenCore rebuilds the child list on
 * each call, and UI automation clients then see the substitute peer for every TextBlock child.
 */
using System.Collections.Generic;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace LorbeRel.Application.Automation
{
    public class TextBlockControlAutomationPeer : FrameworkElementAutomationPeer
    {
        public TextBlockControlAutomationPeer(Control owner)
            : base(owner)
        {
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var childrenPeers = base.GetChildrenCore();
            // The base returns null when there are no child peers, so an empty list is returned to
            // callers instead.
            if (childrenPeers == null)
            {
                return new List<AutomationPeer>();
            }

            // Peers are replaced in place, so child order is kept and peers of other element types
            // stay as they are.
            for (int i = 0; i < childrenPeers.Count; i++)
            {
                if (childrenPeers[i] is TextBlockAutomationPeer textBlockPeer)
                {
                    childrenPeers[i] = new InteractiveTextBlockAutomationPeer((TextBlock)textBlockPeer.Owner);
                }
            }

            return childrenPeers;
        }

        protected class InteractiveTextBlockAutomationPeer : FrameworkElementAutomationPeer
        {
            public InteractiveTextBlockAutomationPeer(TextBlock owner)
                : base(owner)
            {
            }

            protected override AutomationControlType GetAutomationControlTypeCore()
            {
                return AutomationControlType.Text;
            }

            protected override string GetClassNameCore()
            {
                return "TextBlock";
            }
        }
    }
}
