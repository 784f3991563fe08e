/*
 * A combo box that shows its dropdown by setting its template popup's IsOpen directly from a
 * templated trigger button, and keeps mouse capture on itself while the popup is open.
 * OnApplyTemplate finds the popup and the button, but the button click and mouse-down handlers are
 * attached only on Loaded. Unloaded detaches them and re-arms Loaded, so they are attached once
 * per load cycle. OpenPopup and ClosePopup pair popup visibility with mouse capture. The
 * lost-capture, Escape and outside-click paths all end in ClosePopup, which returns focus to the
 * trigger button, and each item container is an AutoConnectDropDownButton.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melranex.UI.Controls.Controls.Bars;

namespace LorbeRel.Views.Settings.Connection.Controls
{
    [ControlBarControl]
    public class AutoConnectDropDown : ComboBox
    {
        /// <summary>
        /// Both names must match elements in the control template; OnApplyTemplate throws if either
        /// is missing or is not of the expected type.
        /// </summary>
        private const string PopupTriggerButtonName = "ButtonToggle";
        private const string ButtonPopupName = "PART_Popup";

        private Popup? _popup;
        private Button? _popupTriggerButton;

        public static readonly DependencyProperty ToggleTextProperty = DependencyProperty.Register(
            "ToggleText",
            typeof(string),
            typeof(AutoConnectDropDown),
            new PropertyMetadata(null));

        static AutoConnectDropDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(AutoConnectDropDown),
                new FrameworkPropertyMetadata(typeof(AutoConnectDropDown)));
        }

        public string? ToggleText
        {
            get => (string?)GetValue(ToggleTextProperty);
            set => SetValue(ToggleTextProperty, value);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AutoConnectDropDownAutomationPeer(this);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _popup = Template.FindName(ButtonPopupName, this) as Popup;
            _popupTriggerButton = Template.FindName(PopupTriggerButtonName, this) as Button;
            // Later code uses both fields with the null-forgiving operator, relying on these
            // checks having passed.
            ArgumentNullException.ThrowIfNull(_popup);
            ArgumentNullException.ThrowIfNull(_popupTriggerButton);

            // Subscribed through WeakEventManager, so the popup holds the handler only weakly.
            WeakEventManager<Popup, EventArgs>.AddHandler(_popup, nameof(Popup.Opened), PopupOpenedEventHandler);

            // The click and mouse-down handlers are attached in OnLoaded rather than here.
            Loaded += OnLoaded;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new AutoConnectDropDownButton();
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            // Because && binds tighter than ||, capture is taken back when it moved to a
            // descendant of this control or when the event came from an item; SubTree mode keeps
            // clicks inside the list working. When nothing holds capture, the popup is closed.
            if (_popup is not null && (_popup.IsOpen || _popup.IsMouseOver))
            {
                if (Mouse.Captured is DependencyObject dependencyObject
                        && IsAncestorOf(dependencyObject) || e.Source is AutoConnectDropDownButton)
                {
                    e.Handled = true;
                    Mouse.Capture(this, CaptureMode.SubTree);
                    return;
                }

                if (Mouse.Captured is null)
                {
                    ClosePopup();
                    e.Handled = true;
                }
            }

            base.OnLostMouseCapture(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape is handled only while the popup is open; otherwise the key goes to normal
            // ComboBox handling.
            if (_popup?.IsOpen == true && e.Key == Key.Escape)
            {
                ClosePopup();
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }

        private void PopupOpenedEventHandler(object? sender, EventArgs e)
        {
            // Focus moves only when the first item is itself an input element; an empty list or
            // plain data items leave focus where it was.
            if (ItemContainerGenerator.Items.FirstOrDefault() is IInputElement element)
            {
                element.Focus();
            }
        }

        private void OnLoaded(object? sender, RoutedEventArgs e)
        {
            // Detaching first keeps a repeated Loaded from subscribing the same handlers twice.
            DetachEvents();
            AttachEvents();

            // Swaps Loaded for Unloaded, so the two handlers alternate over the control's load
            // cycles.
            Loaded -= OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object? sender, RoutedEventArgs e)
        {
            DetachEvents();
            Unloaded -= OnUnloaded;
            Loaded += OnLoaded;
        }

        private void AttachEvents()
        {
            _popupTriggerButton!.Click += PopupTriggerButtonOnClick;
            PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
        }

        private void DetachEvents()
        {
            _popupTriggerButton!.Click -= PopupTriggerButtonOnClick;
            PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
        }

        private void OpenPopup()
        {
            _popup!.IsOpen = true;
            // With SubTree capture, descendants still get their own mouse input, while clicks
            // anywhere else are routed to this control and reach OnPreviewMouseLeftButtonDown.
            Mouse.Capture(this, CaptureMode.SubTree);
        }

        private void ClosePopup()
        {
            _popup!.IsOpen = false;
            Mouse.Capture(null);
            _popupTriggerButton?.Focus();
        }

        private void PopupTriggerButtonOnClick(object sender, RoutedEventArgs e)
        {
            OpenPopup();
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_popup is not null)
            {
                // A press outside the open popup closes it and is marked handled, so it goes no
                // further.
                if (_popup.IsOpen && !_popup.IsMouseOver)
                {
                    ClosePopup();
                    e.Handled = true;
                }

                // A press on the control itself while the pointer is over the open popup is
                // swallowed, so the popup stays open.
                if (e.Source == this && _popup.IsMouseOver && _popup.IsOpen)
                {
                    e.Handled = true;
                }
            }
        }
    }
}
