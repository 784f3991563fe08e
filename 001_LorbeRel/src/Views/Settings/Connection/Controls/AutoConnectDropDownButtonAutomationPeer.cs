/*
 * Item peer that presents each drop-down item to UI Automation as a Button with the class name
 * AutoConnectDropDownButton. Its localized type string announces the item as a checkbox along with
 * its current state.
 */
using System.Windows.Automation.Peers;

namespace LorbeRel.Views.Settings.Connection.Controls
{
    public class AutoConnectDropDownButtonAutomationPeer : ItemAutomationPeer
    {
        public AutoConnectDropDownButtonAutomationPeer(
            object item,
            ItemsControlAutomationPeer parent)
            : base(item, parent)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Button;
        }

        protected override string GetClassNameCore()
        {
            return nameof(AutoConnectDropDownButton);
        }

        protected override string GetLocalizedControlTypeCore()
        {
            // The cast requires Item to be an AutoConnectDropDownButton and throws
            // InvalidCastException otherwise; a checked item yields "Checkbox. Checked".
            var state = ((AutoConnectDropDownButton)Item).IsChecked ? "Checked" : "Unchecked";

            return $"Checkbox. {state}";
        }
    }
}
