/*
 * A templated navigation control that finds a main menu list and a footer menu list by part name
 * once its template is applied. Selecting an item in either list clears the selection in the
 * other. The selected item is then passed to MenuItemSelectedCommand, so the two lists act as one
 * menu with a single highlighted entry. The remaining dependency properties are only stored here
 * for the template to bind to. Among its own properties, the code here reads only
 * MenuItemSelectedCommand. A small automation peer class gives each list item list-box-item
 * semantics for accessibility clients.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LorbeRel.Views.Shell.NavigationControl;

public class NavigationControl : ContentControl
{
    public static readonly DependencyProperty MenuItemsPanelMarginProperty =
        DependencyProperty.Register(nameof(MenuItemsPanelMargin), typeof(Thickness), typeof(NavigationControl));

    public static readonly DependencyProperty MenuItemStyleProperty =
        DependencyProperty.Register(nameof(MenuItemStyle), typeof(Style), typeof(NavigationControl));

    public static readonly DependencyProperty MenuItemTemplateProperty = DependencyProperty.Register(
        nameof(MenuItemTemplate), typeof(DataTemplate), typeof(NavigationControl), new PropertyMetadata(null));

    public static readonly DependencyProperty MenuItemSelectedCommandProperty = DependencyProperty.Register(
        nameof(MenuItemSelectedCommand), typeof(ICommand), typeof(NavigationControl), new PropertyMetadata(null));

    /// <summary>
    /// Registered with empty metadata, so the default is null until a source is bound.
    /// </summary>
    public static readonly DependencyProperty FooterMenuSourceProperty = DependencyProperty.Register(
        nameof(FooterMenuSource), typeof(IEnumerable<object>), typeof(NavigationControl),
        new PropertyMetadata());

    public static readonly DependencyProperty MainMenuSourceProperty = DependencyProperty.Register(
        nameof(MainMenuSource), typeof(IEnumerable<object>), typeof(NavigationControl),
        new PropertyMetadata());

    public static readonly DependencyProperty ActiveMenuItemProperty = DependencyProperty.Register(
        nameof(ActiveMenuItem), typeof(object), typeof(NavigationControl), new PropertyMetadata());

    public static readonly DependencyProperty MenuItemsHeaderContentProperty = DependencyProperty.Register(
        nameof(MenuItemsHeaderContent), typeof(object), typeof(NavigationControl), new PropertyMetadata());

    /// <summary>
    /// These are the part names the control template must use. The lookup casts with 'as', so a
    /// missing part, or one of another type, leaves its field null and that list is not wired.
    /// </summary>
    private const string MainMenuListBoxKey = "PART_MainMenuListBox";
    private const string FooterMenuListBoxKey = "PART_FooterMenuListBox";

    /// <summary>
    /// Set in OnApplyTemplate. Null before the template is applied, or when the part is absent.
    /// </summary>
    private SelectableMenuListView _mainMenuListBox;
    private SelectableMenuListView _footerMenuListBox;

    /// <summary>
    /// Points the default style key at this type, so WPF looks up a default style keyed by
    /// NavigationControl instead of reusing the ContentControl style.
    /// </summary>
    static NavigationControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationControl),
            new FrameworkPropertyMetadata(typeof(NavigationControl)));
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

        // The template parts can only be resolved after base.OnApplyTemplate has built the visual
        // tree.
        _mainMenuListBox = GetTemplateChild(MainMenuListBoxKey) as SelectableMenuListView;
        _footerMenuListBox = GetTemplateChild(FooterMenuListBoxKey) as SelectableMenuListView;

        if (_mainMenuListBox != null)
        {
            // The weak subscription means the list box does not keep this control alive through
            // its event handler.
            WeakEventManager<SelectableMenuListView, SelectionChangedEventArgs>.AddHandler(_mainMenuListBox, nameof(Selector.SelectionChanged), OnMainMenuListBoxSelectionChanged);
        }

        if (_footerMenuListBox != null)
        {
            WeakEventManager<SelectableMenuListView, SelectionChangedEventArgs>.AddHandler(_footerMenuListBox, nameof(Selector.SelectionChanged), OnFooterMenuListBoxSelectionChanged);
        }
    }

    [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "False-positive coming from XAML")]
    [SuppressMessage("ReSharper", "ConstantNullCoalescingCondition", Justification = "False-positive coming from XAML")]
    private void OnMainMenuListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // SelectionChanged also fires when the selection is cleared. For example, choosing a
        // footer item sets this list's SelectedIndex to -1, which raises this event with
        // SelectedItem null. The early return keeps that from running the command a second time
        // with null.
        var selectedItem = _mainMenuListBox?.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }

        if (_footerMenuListBox != null)
        {
            // Clearing the other list keeps at most one item highlighted across both menus.
            _footerMenuListBox.SelectedIndex = -1;
        }

        // The command receives the data item itself, and CanExecute is not consulted before
        // Execute.
        MenuItemSelectedCommand?.Execute(selectedItem);
    }

    [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "False-positive coming from XAML")]
    [SuppressMessage("ReSharper", "ConstantNullCoalescingCondition", Justification = "False-positive coming from XAML")]
    private void OnFooterMenuListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Mirrors the main-list handler. A null selection comes from the main handler clearing
        // this list, and it is ignored.
        var selectedItem = _footerMenuListBox?.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }

        if (_mainMenuListBox != null)
        {
            // Clearing the main list raises its SelectionChanged with a null item, which the main
            // handler ignores.
            _mainMenuListBox.SelectedIndex = -1;
        }

        MenuItemSelectedCommand?.Execute(selectedItem);
    }
}

/// <summary>
/// Automation peer for the menu list. It reports each data item through a
/// ListBoxItemAutomationPeer, so accessibility clients see ordinary list-box items.
/// </summary>
internal class SelectableMenuListViewAutomationPeer(SelectableMenuListView owner) : SelectorAutomationPeer(owner)
{
    protected override ItemAutomationPeer CreateItemAutomationPeer(object item) => new ListBoxItemAutomationPeer(item, this);
}
