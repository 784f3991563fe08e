/*
 * Provides the same two-list navigation control as NavigationControl, built on its own
 * Selector-based list and item container. An item is selected when it is left-clicked or activated
 * with Enter or Space. Selection goes through NotifyItemClicked, which maps the container back to
 * its data item and sets SelectedItem. Items that are IMainTab with IsButton true are never
 * selected, so they raise no selection change and never reach MenuItemSelectedCommand. When an
 * automation client is listening, selection changes are reported through the list and item
 * automation peers.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions;

namespace LorbeRel.Views.Shell.NavigationControl;

/// <summary>
/// Works like NavigationControl, but its template parts must be OldSelectableMenuListView instances
/// for the selection handlers to be attached.
/// </summary>
public class OldNavigationControl : ContentControl
{
    public static readonly DependencyProperty MenuItemsPanelMarginProperty =
        DependencyProperty.Register(nameof(MenuItemsPanelMargin), typeof(Thickness), typeof(OldNavigationControl));

    public static readonly DependencyProperty MenuItemStyleProperty =
        DependencyProperty.Register(nameof(MenuItemStyle), typeof(Style), typeof(OldNavigationControl));

    public static readonly DependencyProperty MenuItemTemplateProperty = DependencyProperty.Register(
        nameof(MenuItemTemplate), typeof(DataTemplate), typeof(OldNavigationControl), new PropertyMetadata(null));

    public static readonly DependencyProperty MenuItemSelectedCommandProperty = DependencyProperty.Register(
        nameof(MenuItemSelectedCommand), typeof(ICommand), typeof(OldNavigationControl), new PropertyMetadata(null));

    public static readonly DependencyProperty FooterMenuSourceProperty = DependencyProperty.Register(
        nameof(FooterMenuSource), typeof(IEnumerable<object>), typeof(OldNavigationControl),
        new PropertyMetadata());

    public static readonly DependencyProperty MainMenuSourceProperty = DependencyProperty.Register(
        nameof(MainMenuSource), typeof(IEnumerable<object>), typeof(OldNavigationControl),
        new PropertyMetadata());

    public static readonly DependencyProperty ActiveMenuItemProperty = DependencyProperty.Register(
        nameof(ActiveMenuItem), typeof(object), typeof(OldNavigationControl), new PropertyMetadata());

    public static readonly DependencyProperty MenuItemsHeaderContentProperty = DependencyProperty.Register(
        nameof(MenuItemsHeaderContent), typeof(object), typeof(OldNavigationControl), new PropertyMetadata());

    /// <summary>
    /// If a part is missing or of another type, the 'as' cast yields null and that list is left
    /// unwired.
    /// </summary>
    private const string MainMenuListBoxKey = "PART_MainMenuListBox";
    private const string FooterMenuListBoxKey = "PART_FooterMenuListBox";

    private OldSelectableMenuListView _mainMenuListBox;
    private OldSelectableMenuListView _footerMenuListBox;

    /// <summary>
    /// Makes WPF look up a default style keyed by OldNavigationControl.
    /// </summary>
    static OldNavigationControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(OldNavigationControl),
            new FrameworkPropertyMetadata(typeof(OldNavigationControl)));
    }

    public IEnumerable<object> MainMenuSource
    {
        get => (IEnumerable<object>)GetValue(MainMenuSourceProperty);
        set => SetValue(MainMenuSourceProperty, value);
    }

    public IEnumerable<object> FooterMenuSource
    {
        get => (IEnumerable<object>)GetValue(FooterMenuSourceProperty);
        set => SetValue(FooterMenuSourceProperty, value);
    }

    public ICommand MenuItemSelectedCommand
    {
        get => (ICommand)GetValue(MenuItemSelectedCommandProperty);
        set => SetValue(MenuItemSelectedCommandProperty, value);
    }

    public DataTemplate MenuItemTemplate
    {
        get => (DataTemplate)GetValue(MenuItemTemplateProperty);
        set => SetValue(MenuItemTemplateProperty, value);
    }

    public Style MenuItemStyle
    {
        get => (Style)GetValue(MenuItemStyleProperty);
        set => SetValue(MenuItemStyleProperty, value);
    }

    public Thickness MenuItemsPanelMargin
    {
        get => (Thickness)GetValue(MenuItemsPanelMarginProperty);
        set => SetValue(MenuItemsPanelMarginProperty, value);
    }

    public object ActiveMenuItem
    {
        get => GetValue(ActiveMenuItemProperty);
        set => SetValue(ActiveMenuItemProperty, value);
    }

    public object MenuItemsHeaderContent
    {
        get => GetValue(MenuItemsHeaderContentProperty);
        set => SetValue(MenuItemsHeaderContentProperty, value);
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        _mainMenuListBox = GetTemplateChild(MainMenuListBoxKey) as OldSelectableMenuListView;
        _footerMenuListBox = GetTemplateChild(FooterMenuListBoxKey) as OldSelectableMenuListView;

        if (_mainMenuListBox != null)
        {
            // The weak subscription means the list does not keep this control alive through its
            // event handler.
            WeakEventManager<OldSelectableMenuListView, SelectionChangedEventArgs>.AddHandler(_mainMenuListBox, nameof(Selector.SelectionChanged), OnMainMenuListBoxSelectionChanged);
        }

        if (_footerMenuListBox != null)
        {
            WeakEventManager<OldSelectableMenuListView, SelectionChangedEventArgs>.AddHandler(_footerMenuListBox, nameof(Selector.SelectionChanged), OnFooterMenuListBoxSelectionChanged);
        }
    }

    [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "False-positive coming from XAML")]
    [SuppressMessage("ReSharper", "ConstantNullCoalescingCondition", Justification = "False-positive coming from XAML")]
    private void OnMainMenuListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A null item means the selection was cleared, often by the footer handler setting
        // SelectedIndex to -1. Returning here keeps the command from running with null.
        var selectedItem = _mainMenuListBox?.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }

        if (_footerMenuListBox != null)
        {
            // Clearing the footer keeps at most one highlighted entry across both lists.
            _footerMenuListBox.SelectedIndex = -1;
        }

        MenuItemSelectedCommand?.Execute(selectedItem);
    }

    [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "False-positive coming from XAML")]
    [SuppressMessage("ReSharper", "ConstantNullCoalescingCondition", Justification = "False-positive coming from XAML")]
    private void OnFooterMenuListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Mirrors the main handler, with the roles of the two lists swapped.
        var selectedItem = _footerMenuListBox?.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }

        if (_mainMenuListBox != null)
        {
            _mainMenuListBox.SelectedIndex = -1;
        }

        MenuItemSelectedCommand?.Execute(selectedItem);
    }
}

/// <summary>
/// Automation peer for OldSelectableMenuListView. Each data item is exposed as a
/// ListBoxItemAutomationPeer.
/// </summary>
internal class OldSelectableMenuListViewAutomationPeer(OldSelectableMenuListView owner) : SelectorAutomationPeer(owner)
{
    protected override ItemAutomationPeer CreateItemAutomationPeer(object item) => new ListBoxItemAutomationPeer(item, this);
}

/// <summary>
/// Container that OldSelectableMenuListView generates for each item that is not already one of
/// these. It reports clicks and key activation to its owning list, and the list decides whether the
/// item becomes selected.
/// </summary>
public class OldSelectableMenuListViewItem : ListBoxItem
{
    static OldSelectableMenuListViewItem()
    {
        // Makes WPF look up a default style keyed by this item type instead of the ListBoxItem
        // style.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(OldSelectableMenuListViewItem), new FrameworkPropertyMetadata(typeof(OldSelectableMenuListViewItem)));
    }

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        // Base handling runs first, and then the owning list is notified of the click.
        base.OnMouseLeftButtonDown(e);
        NotifySelectionChanged();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        // Enter and Space activate the item the same way a left click does. Other keys only get
        // the base handling.
        if (e.Key == Key.Enter || e.Key == Key.Space)
        {
            NotifySelectionChanged();
        }
    }

    private void NotifySelectionChanged()
    {
        // Finds the ItemsControl that generated this container. If it is not an
        // OldSelectableMenuListView, the cast gives null and nothing is selected.
        var selectableMenuListView = ItemsControl.ItemsControlFromItemContainer(this) as OldSelectableMenuListView;
        selectableMenuListView?.NotifyItemClicked(this);
    }

    protected override AutomationPeer OnCreateAutomationPeer() => new SelectableMenuListViewItemAutomationPeer(this);

    /// <summary>
    /// Peer that listens for the item's inherited Selected routed event and raises an
    /// ElementSelected automation event in response. The weak subscription means the item does not
    /// keep the peer alive.
    /// </summary>
    private sealed class SelectableMenuListViewItemAutomationPeer : UIElementAutomationPeer
    {
        internal SelectableMenuListViewItemAutomationPeer(OldSelectableMenuListViewItem owner)
            : base(owner)
        {
            WeakEventManager<OldSelectableMenuListViewItem, RoutedEventArgs>.AddHandler(owner, nameof(Selected), this.RaiseSelectionChangedOnAutomationPeer);
        }

        private void RaiseSelectionChangedOnAutomationPeer(object sender, RoutedEventArgs e) => this.RaiseAutomationEvent(AutomationEvents.SelectionItemPatternOnElementSelected);
    }
}

/// <summary>
/// Selector whose selection changes only through NotifyItemClicked. That method filters out null
/// items and button tabs before setting SelectedItem.
/// </summary>
public class OldSelectableMenuListView : Selector
{
    protected override DependencyObject GetContainerForItemOverride()
    {
        return new OldSelectableMenuListViewItem();
    }

    /// <summary>
    /// Items that are already OldSelectableMenuListViewItem instances serve as their own
    /// containers, and no wrapper is generated for them.
    /// </summary>
    protected override bool IsItemItsOwnContainerOverride(object item)
    {
        return item is OldSelectableMenuListViewItem;
    }

    protected override AutomationPeer OnCreateAutomationPeer() => new OldSelectableMenuListViewAutomationPeer(this);

    /// <summary>
    /// Converts the clicked container back to its data item. For an item that is its own container,
    /// the container itself is the item.
    /// </summary>
    internal void NotifyItemClicked(OldSelectableMenuListViewItem clickedItem)
    {
        var clickedObject = this.ItemContainerGenerator.ItemFromContainer(clickedItem);
        this.SetSelectedItem(clickedObject);
    }

    private void SetSelectedItem(object item)
    {
        // Ignoring button tabs means clicking one leaves SelectedItem unchanged. For example, an
        // IMainTab with IsButton true returns here, so no SelectionChanged is raised and the
        // navigation command is never executed for it.
        if (item == null || IsTabButton(item))
        {
            return;
        }

        // SetCurrentValue changes the selection without replacing a binding on SelectedItem. The
        // Selector then raises SelectionChanged, which OldNavigationControl handles.
        this.SetCurrentValue(SelectedItemProperty, item);

        // The peer is created and the event raised only when some automation client listens for a
        // selection event, so the peer is not built when no client needs it.
        if (AutomationPeer.ListenerExists(AutomationEvents.SelectionPatternOnInvalidated)
            || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementSelected)
            || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementAddedToSelection)
            || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementRemovedFromSelection)
           )
        {
            (UIElementAutomationPeer.CreatePeerForElement(this) as OldSelectableMenuListViewAutomationPeer)?.RaiseAutomationEvent(AutomationEvents.SelectionPatternOnInvalidated);
        }
    }

    /// <summary>
    /// Objects that do not implement IMainTab are never treated as buttons.
    /// </summary>
    private static bool IsTabButton(object item)
    {
        return item is IMainTab tab && tab.IsButton;
    }
}
