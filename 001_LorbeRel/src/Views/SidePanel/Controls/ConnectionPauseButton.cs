/*
 * A pause button built on ComboBox. Clicking the templated toggle opens a popup of menu entries
 * and raises the bubbling ButtonClicked event, unless IsBusy is set. OnApplyTemplate fills the
 * popup, toggle and item-list fields, so the key and focus handlers only act after the template is
 * applied. Opening the popup moves keyboard focus to the first entry, and closing it sends focus
 * back to the toggle.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using Melranex.UI.Controls.Controls.Accessibility;
using Melranex.UI.Controls.Controls.Buttons;
using PauseButtonItem = LorbeRel.NewViews.SidePanel.Controls.PauseButtonItem;

namespace LorbeRel.Views.SidePanel.Controls;

/// <summary>
/// Child elements written inside the control in XAML go into MenuItems rather than into the
/// ComboBox items.
/// </summary>
[ContentProperty(nameof(MenuItems))]
public class ConnectionPauseButton : ComboBox
{
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        nameof(Text),
        typeof(string),
        typeof(ConnectionPauseButton),
        new PropertyMetadata(null)
    );

    public static readonly DependencyProperty MenuItemsProperty = DependencyProperty.Register(
        nameof(MenuItems),
        typeof(ObservableCollection<object>),
        typeof(ConnectionPauseButton),
        new PropertyMetadata()
    );

    public static readonly RoutedEvent ButtonClickedEvent = EventManager.RegisterRoutedEvent(
        "ButtonClicked",
        RoutingStrategy.Bubble,
        typeof(RoutedEventHandler),
        typeof(ConnectionPauseButton)
    );
    /// <summary>
    /// Names of the template parts looked up in OnApplyTemplate; only the popup part is required.
    /// </summary>
    private const string PauseButtonName = "ButtonToggle";
    private const string ButtonPopupName = "PART_Popup";
    private const string ItemsContainerName = "ItemsContainer";

    public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
        nameof(IsBusy),
        typeof(bool),
        typeof(ConnectionPauseButton),
        new PropertyMetadata(false)
    );
    private Popup? _popup;
    private ItemsControl? _itemsContainer;
    private Button? _buttonToggle;

    static ConnectionPauseButton()
    {
        DefaultStyleKeyProperty.OverrideMetadata(
            typeof(ConnectionPauseButton),
            new FrameworkPropertyMetadata(typeof(ConnectionPauseButton))
        );
    }

    /// <summary>
    /// Each generated item container is a PauseButtonItem instead of the default ComboBoxItem.
    /// </summary>
    protected override DependencyObject GetContainerForItemOverride() => new PauseButtonItem();

    protected override AutomationPeer OnCreateAutomationPeer() =>
        new ConnectionPauseButtonAutomationPeer(this);

    public bool IsBusy
    {
        get => (bool)GetValue(IsBusyProperty);
        set => SetValue(IsBusyProperty, value);
    }

    public ObservableCollection<object> MenuItems
    {
        get => (ObservableCollection<object>)GetValue(MenuItemsProperty);
        set => SetValue(MenuItemsProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public event RoutedEventHandler ButtonClicked
    {
        add => AddHandler(ButtonClickedEvent, value);
        remove => RemoveHandler(ButtonClickedEvent, value);
    }

    public ConnectionPauseButton()
    {
        // Gives each instance its own non-null collection, since the registered default value is
        // null.
        MenuItems = [];
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // A template without a Popup named PART_Popup makes this throw, so the popup part is
        // mandatory.
        _popup =
            Template.FindName(ButtonPopupName, this) as Popup
            ?? throw new ArgumentNullException(ButtonPopupName);
        // Weak subscriptions keep the popup's events from holding a strong reference to this
        // control.
        WeakEventManager<Popup, EventArgs>.AddHandler(
            _popup,
            nameof(Popup.Closed),
            PopupClosedEventHandler
        );
        WeakEventManager<Popup, EventArgs>.AddHandler(
            _popup,
            nameof(Popup.Opened),
            PopupOpenedEventHandler
        );

        // The toggle is wired only when that part is a StandardButton; otherwise clicks open
        // nothing and _buttonToggle stays null.
        if (Template.FindName(PauseButtonName, this) is StandardButton buttonToggle)
        {
            _buttonToggle = buttonToggle;
            buttonToggle.Click += (sender, args) =>
            {
                // While IsBusy is true, a click neither opens the menu nor raises ButtonClicked.
                if (_popup is not null && !IsBusy)
                {
                    _popup.IsOpen = true;
                    RaiseEvent(new RoutedEventArgs(ButtonClickedEvent));
                }
            };
        }

        if (Template.FindName(ItemsContainerName, this) is ItemsControl itemsControl)
        {
            _itemsContainer = itemsControl;
            // This runs once per template application, so only entries present at that moment get
            // the close-on-click handler.
            foreach (var item in itemsControl.Items)
            {
                if (item is FrameworkElement menuItem)
                {
                    menuItem.MouseLeftButtonUp += (sender, args) => _popup.IsOpen = false;
                }
            }
        }
    }

    /// <summary>
    /// Escape closes an open popup and Enter opens a closed one; both mark the key handled, and any
    /// other key falls through to the ComboBox.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (_popup?.IsOpen is true)
        {
            if (e.Key == Key.Escape)
            {
                _popup.IsOpen = false;
                e.Handled = true;

                return;
            }
        }
        else if (_popup is not null)
        {
            if (e.Key == Key.Enter)
            {
                _popup.IsOpen = true;
                e.Handled = true;

                return;
            }
        }

        base.OnKeyDown(e);
    }

    private void PopupOpenedEventHandler(object? sender, EventArgs e)
    {
        // ItemContainerGenerator.Items holds the items themselves, so focus moves only when the
        // first entry is an input element.
        if (_itemsContainer?.ItemContainerGenerator.Items.FirstOrDefault() is IInputElement item)
        {
            Keyboard.Focus(item);
        }
    }

    /// <summary>
    /// Returning focus to the toggle keeps keyboard users on the control after the menu closes.
    /// </summary>
    private void PopupClosedEventHandler(object? sender, EventArgs e) => _buttonToggle?.Focus();
}
