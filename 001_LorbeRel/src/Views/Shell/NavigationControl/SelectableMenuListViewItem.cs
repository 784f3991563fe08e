/*
 * A menu entry container with a settable corner radius that reports clicks and Space or Enter
 * presses to the SelectableMenuListView that owns it. Each input first runs ListBoxItem's own
 * handling, then passes the item to the owner's NotifyItemClicked, which makes it the selected
 * item. The item's automation peer subscribes weakly to the Selected event and raises an
 * element-selected automation event each time it fires.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using BrareVan.UI.Aurora.Controls.Shared;

namespace LorbeRel.Views.Shell.NavigationControl
{
    public class SelectableMenuListViewItem : ListBoxItem, ICornerRadius
    {
        /// <summary>
        /// Defaults to a zero radius on every corner.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius),
                typeof(SelectableMenuListViewItem), new PropertyMetadata(new CornerRadius()));

        static SelectableMenuListViewItem()
        {
            // Keys the default style to this type, so the theme looks up a style for this type and
            // not ListBoxItem's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SelectableMenuListViewItem), new FrameworkPropertyMetadata(typeof(SelectableMenuListViewItem)));
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            NotifySelectionChanged();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Other keys get only the base ListBoxItem handling and do not notify the owner.
            if (e.Key == Key.Space || e.Key == Key.Enter)
            {
                NotifySelectionChanged();
            }
        }

        private void NotifySelectionChanged()
        {
            // Does nothing when the item is not hosted in a SelectableMenuListView, for example
            // when it is placed alone or in another ItemsControl.
            if (ItemsControl.ItemsControlFromItemContainer(this) is not SelectableMenuListView itemsControl)
            {
                return;
            }

            itemsControl.NotifyItemClicked(this);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new SelectableMenuListViewItemAutomationPeer(this);
        }

        private sealed class SelectableMenuListViewItemAutomationPeer : UIElementAutomationPeer
        {
            internal SelectableMenuListViewItemAutomationPeer(SelectableMenuListViewItem owner) : base(owner)
            {
                // The weak subscription keeps the item from holding the peer alive through its
                // Selected event handler.
                WeakEventManager<SelectableMenuListViewItem, RoutedEventArgs>.AddHandler(
                    owner,
                    nameof(SelectableMenuListViewItem.Selected),
                    RaiseSelectionChangedOnAutomationPeer);
            }

            private void RaiseSelectionChangedOnAutomationPeer(object? sender, RoutedEventArgs e)
            {
                base.RaiseAutomationEvent(AutomationEvents.SelectionItemPatternOnElementSelected);
            }
        }
    }
}
