/*
 * A selector for menu entries that wraps items in SelectableMenuListViewItem containers and
 * selects an entry when one of them reports a click or key press. The container is mapped back to
 * its data item, that item becomes SelectedItem, and a selection-invalidated automation event is
 * raised only when a UI automation client is listening and the peer has the expected type.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LorbeRel.Views.Shell.NavigationControl
{
    public class SelectableMenuListView : Selector
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SelectableMenuListViewItem();
        }

        /// <summary>
        /// Items that are already SelectableMenuListViewItem instances are shown directly; any
        /// other item gets a new container.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is SelectableMenuListViewItem;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new SelectableMenuListViewAutomationPeer(this);
        }

        internal void NotifyItemClicked(SelectableMenuListViewItem clickedItem)
        {
            object item = this.ItemContainerGenerator.ItemFromContainer(clickedItem);
            SetSelectedItem(item);
        }

        private void SetSelectedItem(object item)
        {
            // A null item leaves the current selection unchanged and raises no event.
            if (item is null)
            {
                return;
            }

            // SetCurrentValue changes the value without replacing a binding on SelectedItem, so a
            // view-model binding keeps working.
            this.SetCurrentValue(SelectedItemProperty, item);

            // Skips creating a peer when no automation client listens for any of these four
            // selection events.
            if (!AutomationPeer.ListenerExists(AutomationEvents.SelectionPatternOnInvalidated) &&
                !AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementSelected) &&
                !AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementAddedToSelection) &&
                !AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementRemovedFromSelection))
            {
                return;
            }

            if (UIElementAutomationPeer.CreatePeerForElement(this) is not OldSelectableMenuListViewAutomationPeer peer)
            {
                return;
            }

            peer.RaiseAutomationEvent(AutomationEvents.SelectionPatternOnInvalidated);
        }
    }
}
